using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;

namespace React
{
	/// <summary>
	/// Runs DamageReflect.ReflectDamageOfLastAttack: the share of the last hit the hero took goes back to
	/// the skill's target as a hit of the attack and damage type set here.
	/// </summary>
	[Serializable]
	[ReactNode(true, null, path = "Damaging/DamageReflect/Action/ReflectDamageOfLastAttack")]
	public class Action_DamageReflect_ReflectDamageOfLastAttack : ActionBase<DamageReflect>
	{
		[ReactVar]
		public AttackTypes attackType = default(AttackTypes);

		[ReactVar]
		public DamageTypes damageType = default(DamageTypes);

		public override string ReflectedMethodName { get { return "ReflectDamageOfLastAttack"; }}

		protected override IEnumerator<NodeResult> ExecuteAction()
		{
			return ReflectedObject.ReflectDamageOfLastAttack(attackType, damageType);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[DamageReflect.ReflectDamageOfLastAttack]");
		}
	}
}
