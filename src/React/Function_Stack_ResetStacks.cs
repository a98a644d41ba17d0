/*
 * Parameterless React node that calls ResetStacks on its Stack, separate from the Reset node,
 * which calls a different method.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Stacks;


	[System.Serializable]
	[ReactNode(true, null, path="Skills/Stacks/Stack/Function/ResetStacks")]
	public class Function_Stack_ResetStacks : Function<Stack>
	{
		public Function_Stack_ResetStacks(){}

		public override string ReflectedMethodName {
			get {
				return "ResetStacks";
			}
		}

		protected override void ExecuteFunction()
		{
			// Takes no arguments; the node holds no settings.
			ReflectedObject.ResetStacks();
		}

		public override string ToString()
		{
			// Appends " [Stack.ResetStacks]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Stack", ReflectedMethodName);
		}
	}
}
