using System;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// A battle as configured: its id and name, the energy it costs, its location by id and its waves.
    /// </summary>
    [Serializable]
    public class BattleConfigurationVO : IBattleEntity
    {
        public int Id;
        public string Name;
        public int RequiredEnergy;
        public int LocationId;
        public WaveConfigurationVO[] WaveConfigurations = new WaveConfigurationVO[0];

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
    }
}
