/*
 * Parameterless React node that calls DecrementStack on its Stack when executed, listed under
 * Skills/Stacks.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Stacks;


	[System.Serializable]
	[ReactNode(true, null, path="Skills/Stacks/Stack/Function/DecrementStack")]
	public class Function_Stack_DecrementStack : Function<Stack>
	{
		public Function_Stack_DecrementStack(){}

		public override string ReflectedMethodName {
			get {
				return "DecrementStack";
			}
		}

		protected override void ExecuteFunction()
		{
			// No amount is passed; any step size is decided inside Stack.
			ReflectedObject.DecrementStack();
		}

		public override string ToString()
		{
			// Appends " [Stack.DecrementStack]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Stack", ReflectedMethodName);
		}
	}
}
