/*
 * Two graph nodes call LifeSteal methods on ReflectedObject without arguments: Reset and
 * StealLifeFromLastAttack. The steal node passes no amount and no target, so it can act only on
 * state the LifeSteal instance already holds.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Passive;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Skills/PassiveSkill/LifeSteal/Function/Reset")]
	public class Function_LifeSteal_Reset : Function<LifeSteal>
	{
		public override string ReflectedMethodName { get { return "Reset"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[LifeSteal.Reset]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Passive;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Skills/PassiveSkill/LifeSteal/Function/StealLifeFromLastAttack")]
	public class Function_LifeSteal_StealLifeFromLastAttack : Function<LifeSteal>
	{
		public override string ReflectedMethodName { get { return "StealLifeFromLastAttack"; }}

		protected override void ExecuteFunction()
		{
			// A single direct call whose result, if any, does not reach the graph.
			ReflectedObject.StealLifeFromLastAttack();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[LifeSteal.StealLifeFromLastAttack]");
		}
	}
}
