/*
 * Parameterless React node that calls IncrementStack on its Stack when executed, listed under
 * Skills/Stacks.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Stacks;


	[System.Serializable]
	[ReactNode(true, null, path="Skills/Stacks/Stack/Function/IncrementStack")]
	public class Function_Stack_IncrementStack : Function<Stack>
	{
		public Function_Stack_IncrementStack(){}

		public override string ReflectedMethodName {
			get {
				return "IncrementStack";
			}
		}

		protected override void ExecuteFunction()
		{
			// No amount is passed; any step size is decided inside Stack.
			ReflectedObject.IncrementStack();
		}

		public override string ToString()
		{
			// Appends " [Stack.IncrementStack]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Stack", ReflectedMethodName);
		}
	}
}
