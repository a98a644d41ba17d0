/*
 * Parameterless React node that calls Reset on its Stack, separate from the ResetStacks node that
 * calls ResetStacks.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Stacks;


	[System.Serializable]
	[ReactNode(true, null, path="Skills/Stacks/Stack/Function/Reset")]
	public class Function_Stack_Reset : Function<Stack>
	{
		public Function_Stack_Reset(){}

		public override string ReflectedMethodName {
			get {
				return "Reset";
			}
		}

		protected override void ExecuteFunction()
		{
			// Takes no arguments.
			ReflectedObject.Reset();
		}

		public override string ToString()
		{
			// Appends " [Stack.Reset]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Stack", ReflectedMethodName);
		}
	}
}
