/*
 * Parameterless React node that calls Cancel on its Stun when executed, listed under
 * Hero/Attribute Modifiers.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;


	[System.Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/Stun/Function/Cancel")]
	public class Function_Stun_Cancel : Function<Stun>
	{
		public Function_Stun_Cancel(){}

		public override string ReflectedMethodName {
			get {
				return "Cancel";
			}
		}

		protected override void ExecuteFunction()
		{
			// Takes no arguments; the node holds no settings.
			ReflectedObject.Cancel();
		}

		public override string ToString()
		{
			// Appends " [Stun.Cancel]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Stun", ReflectedMethodName);
		}
	}
}
