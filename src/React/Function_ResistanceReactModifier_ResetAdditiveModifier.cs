/*
 * Serializable React node that calls ResetAdditiveModifier on its ResistanceReactModifier, passing
 * the AttributeModifiers value chosen on the node as the single argument.
 */
namespace React
{
	using ElroRia.RiftWorlds.GeneralUtilities;

	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;


	[System.Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/ResistanceReactModifier/Function/ResetAdditiveModifier")]
	public class Function_ResistanceReactModifier_ResetAdditiveModifier : Function<ResistanceReactModifier>
	{
		/// <summary>
		/// Set per node instance; ExecuteFunction hands this value straight to the target method.
		/// </summary>
		[ReactVar(false)]
		public AttributeModifiers type;

		public Function_ResistanceReactModifier_ResetAdditiveModifier(){}

		public override string ReflectedMethodName {
			get {
				return "ResetAdditiveModifier";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.ResetAdditiveModifier(type);
		}

		public override string ToString()
		{
			// Produces the base text plus " [ResistanceReactModifier.ResetAdditiveModifier]".
			return base.ToString()+" "+string.Format("[{0}.{1}]", "ResistanceReactModifier", ReflectedMethodName);
		}
	}
}
