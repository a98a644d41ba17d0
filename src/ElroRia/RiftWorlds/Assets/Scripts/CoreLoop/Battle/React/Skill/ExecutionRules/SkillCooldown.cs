/*
 * Tracks a skill cooldown against battle time, scaling the base cooldown by a multiplier from
 * AttackSpeedService for the current attack speed. A change in attack speed rescales a running
 * cooldown so the same fraction of it remains. As an execution rule, it is fulfilled whenever no
 * cooldown is running.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.ExecutionRules
{
    public class SkillCooldown: ISkillExecutionRule
    {
        public readonly float BaseCooldown;
        public float Cooldown { get; private set; }

        private float cooldownEndTimestamp = 0;
        private readonly BattleFloatAttribute attackSpeed;

        public SkillCooldown(BattleFloatAttribute attackSpeed, float cooldown)
        {
            this.attackSpeed = attackSpeed;
            // AdjustCooldown reruns on every change of the attribute.
            attackSpeed.OnValueChanged += this.AdjustCooldown;

            this.BaseCooldown = cooldown;
            
            this.UpdateSkillCooldown();
            // An end timestamp of 0 already lies in the past, so a new skill starts ready.
            this.ResetCooldown();
        }

        bool ISkillExecutionRule.IsFullfilled(ITarget target)
        {
            return !this.IsOnCooldown();
        }

        public float RemainingCooldown
        {
            get
            {
                // Clamped at 0 so a passed end time reads as zero, not as a negative value.
                return UnityEngine.Mathf.Max(this.cooldownEndTimestamp - this.GetTimeSinceBattleStartup(), 0);
            }
        }

        public void StartCooldown()
        {
            // Recomputed here so the cooldown uses the attack speed at the moment the skill is
            // used.
            UpdateSkillCooldown();

            this.cooldownEndTimestamp = this.GetTimeSinceBattleStartup() + this.Cooldown;
        }

        public void ResetCooldown()
        {
            this.cooldownEndTimestamp = 0;
        }

        public bool IsOnCooldown()
        {
            return this.RemainingCooldown > 0;
        }

        private void AdjustCooldown()
        {
            // A Cooldown of 10 with 4 remaining gives 0.4; if the new cooldown is 5, the end moves
            // to now plus 2. A zero cooldown or an idle skill leaves the end time untouched.
            float percentageRemainingCooldown = this.Cooldown > 0 ? (this.RemainingCooldown / this.Cooldown) : 0;

            UpdateSkillCooldown();

            if (percentageRemainingCooldown > 0)
            {
                this.cooldownEndTimestamp = this.GetTimeSinceBattleStartup() + (this.Cooldown * percentageRemainingCooldown);
            }
        }

        private void UpdateSkillCooldown()
        {
            this.Cooldown = this.BaseCooldown * ServiceRegistry.Get<AttackSpeedService>().GetCooldownMultiplier(this.attackSpeed.GetFinalValue());
        }

        private float GetTimeSinceBattleStartup()
        {
            return ServiceRegistry.Get<BattleTimeService>().GetTimeSinceBattleStarted();
        }
    }
}
