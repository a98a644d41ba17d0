/*
 * Parameterless React node that calls AddToTargetOrRefresh on its Stun when executed, listed under
 * the Hero/Attribute Modifiers menu path.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;


	[System.Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/Stun/Function/AddToTargetOrRefresh")]
	public class Function_Stun_AddToTargetOrRefresh : Function<Stun>
	{
		public Function_Stun_AddToTargetOrRefresh(){}

		public override string ReflectedMethodName {
			get {
				return "AddToTargetOrRefresh";
			}
		}

		protected override void ExecuteFunction()
		{
			// No arguments are passed; any target comes from the Stun itself.
			ReflectedObject.AddToTargetOrRefresh();
		}

		public override string ToString()
		{
			// Appends " [Stun.AddToTargetOrRefresh]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Stun", ReflectedMethodName);
		}
	}
}
