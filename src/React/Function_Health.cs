/*
 * Two graph nodes call Health methods on ReflectedObject: Reset with no arguments, and
 * SetInvincible with the node's single bool field. Nothing is computed here; each node's whole
 * effect lies in the Health method it names.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Hero/Attribute Modifiers/Health/Function/Reset")]
	public class Function_Health_Reset : Function<Health>
	{
		public override string ReflectedMethodName { get { return "Reset"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[Health.Reset]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Hero/Attribute Modifiers/Health/Function/SetInvincible")]
	public class Function_Health_SetInvincible : Function<Health>
	{
		/// <summary>
		/// Defaults to false and is passed on every run, so a node left as is always sends false.
		/// </summary>
		[ReactVar]
		public bool isInvincible = default(System.Boolean);

		public override string ReflectedMethodName { get { return "SetInvincible"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.SetInvincible(isInvincible);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[Health.SetInvincible]");
		}
	}
}
