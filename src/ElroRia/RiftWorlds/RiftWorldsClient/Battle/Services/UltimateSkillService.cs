using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;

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
