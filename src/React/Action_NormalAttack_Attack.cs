using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;

namespace React
{
	/// <summary>
	/// Runs NormalAttack.Attack on the skill's target until the hit is dealt. attackDamage and adFactor
	/// scale the balancing's flat damage and factor; 1 keeps them.
	/// </summary>
	[Serializable]
	[ReactNode(true, null, path = "Damaging/NormalAttack/Action/Attack")]
	public class Action_NormalAttack_Attack : ActionBase<NormalAttack>
	{
		[ReactVar]
		public AttackTypes attackType = default(AttackTypes);

		[ReactVar]
		public float attackDamage = 1f;

		[ReactVar]
		public float adFactor = 1f;

		public override string ReflectedMethodName { get { return "Attack"; }}

		protected override IEnumerator<NodeResult> ExecuteAction()
		{
			return ReflectedObject.Attack(attackType, attackDamage, adFactor);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[NormalAttack.Attack]");
		}
	}
}
