using System;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// A battle as configured: its id and name, the energy it costs, its location by id, its waves, the
    /// mana the player places heroes with, the reward a win gives, by its id, and the XP a win gives the
    /// player and each hero of the team (which the server grants).
    /// </summary>
    [Serializable]
    public class BattleConfigurationVO : IBattleEntity
    {
        public int Id;
        public string Name;
        public int RequiredEnergy;
        public int LocationId;
        public WaveConfigurationVO[] WaveConfigurations = new WaveConfigurationVO[0];
        public int Mana;
        public int RewardId;
        public int PlayerXp;
        public int HeroXp;

        int IBattleEntity.Id
        {
            get { return Id; }
        }

        string IBattleEntity.Name
        {
            get { return Name; }
        }

        int IBattleEntity.RequiredEnergy
        {
            get { return RequiredEnergy; }
        }

        public IBattleLocationEntity Location
        {
            get { return ServiceRegistry.Get<BattleLocationService>().GetLocation(LocationId); }
        }

        public IReadyOnlyList<IWaveEntity> Waves
        {
            get { return ((IWaveEntity[])WaveConfigurations).AsReadOnly(); }
        }

        int IBattleEntity.Mana
        {
            get { return Mana; }
        }
    }
}
