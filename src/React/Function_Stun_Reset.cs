/*
 * Parameterless React node that calls Reset on its Stun when executed, listed under Hero/Attribute
 * Modifiers.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;


	[System.Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/Stun/Function/Reset")]
	public class Function_Stun_Reset : Function<Stun>
	{
		public Function_Stun_Reset(){}

		public override string ReflectedMethodName {
			get {
				return "Reset";
			}
		}

		protected override void ExecuteFunction()
		{
			// Takes no arguments; the node holds no settings.
			ReflectedObject.Reset();
		}

		public override string ToString()
		{
			// Appends " [Stun.Reset]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Stun", ReflectedMethodName);
		}
	}
}
