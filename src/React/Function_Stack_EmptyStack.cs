/*
 * Parameterless React node that calls EmptyStack on its Stack when executed, listed under the
 * Skills/Stacks menu path.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Stacks;


	[System.Serializable]
	[ReactNode(true, null, path="Skills/Stacks/Stack/Function/EmptyStack")]
	public class Function_Stack_EmptyStack : Function<Stack>
	{
		public Function_Stack_EmptyStack(){}

		public override string ReflectedMethodName {
			get {
				return "EmptyStack";
			}
		}

		protected override void ExecuteFunction()
		{
			// Takes no arguments; the node holds no settings.
			ReflectedObject.EmptyStack();
		}

		public override string ToString()
		{
			// Appends " [Stack.EmptyStack]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Stack", ReflectedMethodName);
		}
	}
}
