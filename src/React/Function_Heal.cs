/*
 * Three graph nodes drive a Heal instance through ReflectedObject: ApplyHeal,
 * ApplyHealByCasterHealthPercent and Reset, none of which takes arguments. Each ExecuteFunction is
 * a single call with no guard and no return value, so Heal's own behaviour on repeated or
 * out-of-order calls passes through unchanged. ReflectedMethodName and the ToString tag restate
 * the called method as fixed text.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Damaging/Heal/Function/ApplyHeal")]
	public class Function_Heal_ApplyHeal : Function<Heal>
	{
		public override string ReflectedMethodName { get { return "ApplyHeal"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.ApplyHeal();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[Heal.ApplyHeal]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Damaging/Heal/Function/ApplyHealByCasterHealthPercent")]
	public class Function_Heal_ApplyHealByCasterHealthPercent : Function<Heal>
	{
		public override string ReflectedMethodName { get { return "ApplyHealByCasterHealthPercent"; }}

		protected override void ExecuteFunction()
		{
			// This node has no ReactVar fields, so it supplies no percentage or other number to
			// the call.
			ReflectedObject.ApplyHealByCasterHealthPercent();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[Heal.ApplyHealByCasterHealthPercent]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Damaging/Heal/Function/Reset")]
	public class Function_Heal_Reset : Function<Heal>
	{
		public override string ReflectedMethodName { get { return "Reset"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[Heal.Reset]");
		}
	}
}
