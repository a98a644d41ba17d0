/*
 * Parameterless React node that calls DestroyAll on its Stun when executed, listed under the
 * Hero/Attribute Modifiers menu path.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;


	[System.Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/Stun/Function/DestroyAll")]
	public class Function_Stun_DestroyAll : Function<Stun>
	{
		public Function_Stun_DestroyAll(){}

		public override string ReflectedMethodName {
			get {
				return "DestroyAll";
			}
		}

		protected override void ExecuteFunction()
		{
			// Takes no arguments; the node holds no settings.
			ReflectedObject.DestroyAll();
		}

		public override string ToString()
		{
			// Appends " [Stun.DestroyAll]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Stun", ReflectedMethodName);
		}
	}
}
