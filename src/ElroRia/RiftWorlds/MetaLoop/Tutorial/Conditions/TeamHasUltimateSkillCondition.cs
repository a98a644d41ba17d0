/*
 * Three battle tutorial conditions that read service state each time they are polled. They check
 * whether HeroSpawnService reports ultimate skills for the team, whether the ultimate skill is
 * ready while the fight phase dialog is shown, and whether an ultimate skill is running. Only the
 * second adds a check of its own base class, DelayedTutorialCondition, which is built with 0.5f.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.FightPhase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class TeamHasUltimateSkillCondition : BaseTutorialCondition
    {

        public TeamHasUltimateSkillCondition()
        {
        }

        public override bool IsConditionFulfilled()
        {
            HeroSpawnService heroSpawnService = ServiceRegistry.Get<HeroSpawnService>();
            return heroSpawnService.TeamHaveUltimateSkills();
        }
    }
    
    public class UltimateSkillChargedCondition : DelayedTutorialCondition
    {
        public UltimateSkillChargedCondition()
          : base(0.5f)
        {}
        
        public override bool IsConditionFulfilled()
        {
            // The current dialog's type must equal FightPhaseDialog exactly, so a subclass would
            // not match. The global cooldown must also be zero or below. Only when both hold is
            // the delayed base check consulted, and its result is returned.
            if (UIManager.Instance.CurrentDialog.GetType() == typeof(FightPhaseDialog)
                && ServiceRegistry.Get<UltimateSkillService>().GetRemainingGlobalCooldown() <= 0)
            {
                return base.IsConditionFulfilled();
            }

            return false;
        }
    }
    
    public class UltimateSkillRunningCondition : BaseTutorialCondition
    {

        public UltimateSkillRunningCondition()
        {
        }

        public override bool IsConditionFulfilled()
        {
            // True only while the service reports a running ultimate skill, so this condition can
            // turn false again later.
            return ServiceRegistry.Get<UltimateSkillService>().IsUltimateSkillRunning();
        }
    }
}
