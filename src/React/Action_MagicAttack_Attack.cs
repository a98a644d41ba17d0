using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;

namespace React
{
	/// <summary>
	/// Runs MagicAttack.Attack on the skill's target until the hit is dealt. magicDamage and apFactor
	/// scale the balancing's flat damage and factor; 1 keeps them.
	/// </summary>
	[Serializable]
	[ReactNode(true, null, path = "Damaging/MagicAttack/Action/Attack")]
	public class Action_MagicAttack_Attack : ActionBase<MagicAttack>
	{
		[ReactVar]
		public AttackTypes attackType = default(AttackTypes);

		[ReactVar]
		public float magicDamage = 1f;

		[ReactVar]
		public float apFactor = 1f;

		public override string ReflectedMethodName { get { return "Attack"; }}

		protected override IEnumerator<NodeResult> ExecuteAction()
		{
			return ReflectedObject.Attack(attackType, magicDamage, apFactor);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[MagicAttack.Attack]");
		}
	}
}
