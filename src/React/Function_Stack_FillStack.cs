/*
 * Parameterless React node that calls FillStack on its Stack when executed, listed under the
 * Skills/Stacks menu path.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Stacks;


	[System.Serializable]
	[ReactNode(true, null, path="Skills/Stacks/Stack/Function/FillStack")]
	public class Function_Stack_FillStack : Function<Stack>
	{
		public Function_Stack_FillStack(){}

		public override string ReflectedMethodName {
			get {
				return "FillStack";
			}
		}

		protected override void ExecuteFunction()
		{
			// Takes no arguments; the node holds no settings.
			ReflectedObject.FillStack();
		}

		public override string ToString()
		{
			// Appends " [Stack.FillStack]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Stack", ReflectedMethodName);
		}
	}
}
