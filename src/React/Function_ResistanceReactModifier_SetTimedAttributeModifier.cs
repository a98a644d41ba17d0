/*
 * Serializable React node that calls SetTimedAttributeModifier on its ResistanceReactModifier,
 * handing over the AttributeModifiers value stored on the node.
 */
namespace React
{
	using ElroRia.RiftWorlds.GeneralUtilities;

	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;


	[System.Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/ResistanceReactModifier/Function/SetTimedAttributeModifier")]
	public class Function_ResistanceReactModifier_SetTimedAttributeModifier : Function<ResistanceReactModifier>
	{
		/// <summary>
		/// Set per node instance; ExecuteFunction forwards it unchanged to the target method.
		/// </summary>
		[ReactVar(false)]
		public AttributeModifiers type;

		public Function_ResistanceReactModifier_SetTimedAttributeModifier(){}

		public override string ReflectedMethodName {
			get {
				return "SetTimedAttributeModifier";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.SetTimedAttributeModifier(type);
		}

		public override string ToString()
		{
			// Produces the base text plus " [ResistanceReactModifier.SetTimedAttributeModifier]"
			// so the node can be told apart in output.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "ResistanceReactModifier", ReflectedMethodName);
		}
	}
}
