/*
 * Serves battle timing values from the SkillSystemConfigurationSO asset: cooldown ranges, attack
 * speed limits, wave delay and speed modifiers. Every getter first calls Initialize, which loads
 * the asset once and keeps it in a field. The getters can therefore be called in any order, and
 * only the first of them touches ResourceManager.
 */
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnitySkillSystemConfigurationProvider : ExternalService, IBattleSystemConfigurationProvider
    {
        public const string ConfigurationPath = "Configuration/BattleSystemConfiguration";

        #region Members

        /// <summary>
        /// Null until the first getter runs. After that it holds the loaded asset for the lifetime
        /// of this instance.
        /// </summary>
        private SkillSystemConfigurationSO configuration;

        #endregion

        #region API methods

        /// <summary>
        /// Both out values are read from the same loaded asset in a single call.
        /// </summary>
        public void GetCooldowns(out LevelRangeVO globalCooldown, out LevelRangeVO additionalGlobalCooldown) {
            Initialize();

            globalCooldown = configuration.GlobalCooldownBalancing;
            additionalGlobalCooldown = configuration.AdditionalGlobalCooldownBalancing;
        }

        /// <summary>
        /// Reads all three attack speed values from one asset in one call, so the caller receives
        /// them as a set.
        /// </summary>
        public void GetAttackSpeedData(out float defaultAttackSpeed, out float maximalAttackSpeed, out float minimalCooldownMultiplier) {
            Initialize();

            defaultAttackSpeed = configuration.DefaultAttackSpeed;
            maximalAttackSpeed = configuration.MaximalAttackSpeed;
            minimalCooldownMultiplier = configuration.MinimalCooldownMultiplier;
        }

        public float GetNextWaveDelay() {
            Initialize();

            return configuration.NextWaveDelay;
        }

        /// <summary>
        /// Calls Initialize, so the configuration is loaded before it is read. The same holds for
        /// the two getters below.
        /// </summary>
        public float GetFastModeSpeedModifier()
        {
            Initialize();
            return configuration.FastModeSpeedModifier;
        }

        public float GetSwitchTargetTimer()
        {
            Initialize();
            return configuration.SwitchTargetTimer;
        }

        public float GetEndBattleSpeedModifier()
        {
            Initialize();
            // The value is read from the EndOfBattleSpeedModifier field of the asset.
            return configuration.EndOfBattleSpeedModifier;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// If ResourceManager.Get returns null, the field stays null, so the next getter call tries
        /// the load again.
        /// </summary>
        private void Initialize() {
            if (configuration == null) {
                configuration = ResourceManager.Get<SkillSystemConfigurationSO>(ConfigurationPath);
            }
        }

        #endregion
    }
}
