/*
 * Read-only view over one BattleConfigurationVO. Id, energy and reward id come straight from its
 * fields; location, waves and mana go through its IBattleEntity implementation. Progress and
 * reward are not held here: each read asks PvEProgressService or RewardConfigurationService again
 * and returns what that service gives at that moment.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Pve;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Balancing.Entities.impl
{
    /// <summary>
    /// A battle of a PvE zone, made from its configuration; how far the player got in it comes from
    /// PvEProgressService.
    /// </summary>
    public abstract class PvEBattleEntity : IPvEBattleEntity
    {
        private readonly BattleConfigurationVO configuration;

        protected PvEBattleEntity(BattleConfigurationVO configuration)
        {
            this.configuration = configuration;
        }

        public int Id
        {
            get { return configuration.Id; }
        }

        public LocalizableText Name
        {
            // Every read wraps the name in a new LocalizableText, while the explicit
            // IBattleEntity.Name below hands out the raw string.
            get { return new LocalizableText(configuration.Name); }
        }

        string IBattleEntity.Name
        {
            get { return configuration.Name; }
        }

        public int RequiredEnergy
        {
            get { return configuration.RequiredEnergy; }
        }

        public IBattleLocationEntity Location
        {
            // The cast selects the configuration's IBattleEntity implementation of these members.
            get { return ((IBattleEntity)configuration).Location; }
        }

        public IReadyOnlyList<IWaveEntity> Waves
        {
            get { return ((IBattleEntity)configuration).Waves; }
        }

        public int Mana
        {
            get { return ((IBattleEntity)configuration).Mana; }
        }

        public PvEBattleProgress ProgressState
        {
            // Looked up by Id on each read; what comes back for a battle with no progress is up to
            // PvEProgressService.
            get { return ServiceRegistry.Get<PvEProgressService>().GetBattleProgressByBattleId(Id); }
        }

        public RewardConfigurationVO Reward
        {
            get { return ServiceRegistry.Get<RewardConfigurationService>().GetRewardById(configuration.RewardId); }
        }
    }
}
