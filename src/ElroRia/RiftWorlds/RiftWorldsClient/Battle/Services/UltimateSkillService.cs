using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services
{
    /// <summary>
    /// The ultimate skill running in the battle, from its start to its end; one at a time.
    /// </summary>
    public class UltimateSkillService
    {
        private IReactSkillEntity runningUltimateSkill;

        public UltimateSkillService()
        {
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillActivatedSignal>().AddListener(OnUltimateSkillActivated);
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillFinishedSignal>().AddListener(OnUltimateSkillFinished);
        }

        public bool IsUltimateSkillRunning()
        {
            return runningUltimateSkill != null;
        }

        public IReactSkillEntity GetRunningUltimateSkill()
        {
            return runningUltimateSkill;
        }

        /// <summary>
        /// The seconds until the team's ultimates may fire again: no global cooldown holds them back
        /// here, only each skill's own.
        /// </summary>
        public float GetRemainingGlobalCooldown(Teams team)
        {
            return 0f;
        }

        /// <summary>
        /// The player's team's.
        /// </summary>
        public float GetRemainingGlobalCooldown()
        {
            return GetRemainingGlobalCooldown(Teams.Player);
        }

        /// <summary>
        /// The length of the player's team's global cooldown; none here.
        /// </summary>
        public float GetGlobalCooldown()
        {
            return 0f;
        }

        private void OnUltimateSkillActivated(IReactSkillEntity skill)
        {
            runningUltimateSkill = skill;
        }

        private void OnUltimateSkillFinished(IReactSkillEntity skill)
        {
            runningUltimateSkill = null;
        }
    }
}
