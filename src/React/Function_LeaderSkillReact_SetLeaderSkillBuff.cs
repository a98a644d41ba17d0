/*
 * A graph node that forwards its single ModifiableValueTypes field to
 * LeaderSkillReact.SetLeaderSkillBuff on ReflectedObject.
 */
namespace React
{
	using ElroRia.RiftWorlds.CoreLoop.Battle.React.Hero;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;
	using ElroRia.RiftWorlds.GeneralUtilities;

	[System.Serializable]
	[ReactNode(true, null, path = "Hero/LeaderSkill/LeaderSkillReact/Function/SetLeaderSkillBuff")]
	public class Function_LeaderSkillReact_SetLeaderSkillBuff : Function<LeaderSkillReact>
	{
		/// <summary>
		/// Defaults to the enum's zero value, which is passed whenever the field is left unset.
		/// </summary>
		[ReactVar]
		public ModifiableValueTypes buffType = default(ElroRia.RiftWorlds.GeneralUtilities.ModifiableValueTypes);

		public override string ReflectedMethodName { get { return "SetLeaderSkillBuff"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.SetLeaderSkillBuff(buffType);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[LeaderSkillReact.SetLeaderSkillBuff]");
		}
	}
}
