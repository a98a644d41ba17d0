/*
 * Parameterless React node that calls AddToTarget on its Stun when executed, listed under
 * Hero/Attribute Modifiers.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;


	[System.Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/Stun/Function/AddToTarget")]
	public class Function_Stun_AddToTarget : Function<Stun>
	{
		public Function_Stun_AddToTarget(){}

		public override string ReflectedMethodName {
			get {
				return "AddToTarget";
			}
		}

		protected override void ExecuteFunction()
		{
			// No target is passed here; the Stun supplies its own.
			ReflectedObject.AddToTarget();
		}

		public override string ToString()
		{
			// Appends " [Stun.AddToTarget]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Stun", ReflectedMethodName);
		}
	}
}
