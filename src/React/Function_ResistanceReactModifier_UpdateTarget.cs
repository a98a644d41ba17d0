/*
 * Parameterless React node that calls UpdateTarget on its ResistanceReactModifier when executed,
 * with no settings of its own.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;


	[System.Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/ResistanceReactModifier/Function/UpdateTarget")]
	public class Function_ResistanceReactModifier_UpdateTarget : Function<ResistanceReactModifier>
	{
		public Function_ResistanceReactModifier_UpdateTarget(){}

		public override string ReflectedMethodName {
			get {
				return "UpdateTarget";
			}
		}

		protected override void ExecuteFunction()
		{
			// Takes no arguments, so the outcome depends only on the state of the
			// ResistanceReactModifier.
			ReflectedObject.UpdateTarget();
		}

		public override string ToString()
		{
			// Appends " [ResistanceReactModifier.UpdateTarget]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "ResistanceReactModifier", ReflectedMethodName);
		}
	}
}
