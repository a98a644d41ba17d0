/*
 * Two graph nodes target an Enrage instance, and each one's ExecuteFunction calls a single Enrage
 * method on ReflectedObject: ModifyAttackDamagePerHealth or ModifyAttackSpeedPerHealth. Neither
 * node has ReactVar fields, so it carries no settings of its own and hands Enrage no numbers.
 */
namespace React
{
	using ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Passive;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Skills/PassiveSkill/Enrage/Enrage/Function/ModifyAttackDamagePerHealth")]
	public class Function_Enrage_ModifyAttackDamagePerHealth : Function<Enrage>
	{
		/// <summary>
		/// Kept identical to the method invoked below. Renaming the Enrage method means changing
		/// this string by hand.
		/// </summary>
		public override string ReflectedMethodName { get { return "ModifyAttackDamagePerHealth"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.ModifyAttackDamagePerHealth();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[Enrage.ModifyAttackDamagePerHealth]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Passive;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Skills/PassiveSkill/Enrage/Enrage/Function/ModifyAttackSpeedPerHealth")]
	public class Function_Enrage_ModifyAttackSpeedPerHealth : Function<Enrage>
	{
		public override string ReflectedMethodName { get { return "ModifyAttackSpeedPerHealth"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.ModifyAttackSpeedPerHealth();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[Enrage.ModifyAttackSpeedPerHealth]");
		}
	}
}
