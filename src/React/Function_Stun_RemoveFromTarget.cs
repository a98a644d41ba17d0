/*
 * Parameterless React node that calls RemoveFromTarget on its Stun when executed, the counterpart
 * node to AddToTarget.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;


	[System.Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/Stun/Function/RemoveFromTarget")]
	public class Function_Stun_RemoveFromTarget : Function<Stun>
	{
		public Function_Stun_RemoveFromTarget(){}

		public override string ReflectedMethodName {
			get {
				return "RemoveFromTarget";
			}
		}

		protected override void ExecuteFunction()
		{
			// No target is passed here; the Stun supplies its own.
			ReflectedObject.RemoveFromTarget();
		}

		public override string ToString()
		{
			// Appends " [Stun.RemoveFromTarget]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Stun", ReflectedMethodName);
		}
	}
}
