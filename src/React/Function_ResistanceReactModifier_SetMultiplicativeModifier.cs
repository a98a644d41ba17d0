/*
 * Serializable React node that calls SetMultiplicativeModifier on its ResistanceReactModifier,
 * passing the AttributeModifiers value held in the node's type field.
 */
namespace React
{
	using ElroRia.RiftWorlds.GeneralUtilities;

	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;


	[System.Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/ResistanceReactModifier/Function/SetMultiplicativeModifier")]
	public class Function_ResistanceReactModifier_SetMultiplicativeModifier : Function<ResistanceReactModifier>
	{
		/// <summary>
		/// Chosen per node instance; the value is read each time the node executes, not cached.
		/// </summary>
		[ReactVar(false)]
		public AttributeModifiers type;

		public Function_ResistanceReactModifier_SetMultiplicativeModifier(){}

		public override string ReflectedMethodName {
			get {
				return "SetMultiplicativeModifier";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.SetMultiplicativeModifier(type);
		}

		public override string ToString()
		{
			// Produces the base text plus " [ResistanceReactModifier.SetMultiplicativeModifier]".
			return base.ToString()+" "+string.Format("[{0}.{1}]", "ResistanceReactModifier", ReflectedMethodName);
		}
	}
}
