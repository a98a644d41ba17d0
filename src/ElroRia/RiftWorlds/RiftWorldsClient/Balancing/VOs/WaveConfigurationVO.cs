using System;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// A wave of a battle as configured: its enemies, and the heroes that help the player in it.
    /// </summary>
    [Serializable]
    public class WaveConfigurationVO : IWaveEntity
    {
        public BattleUnitConfigurationVO[] EnemyUnits = new BattleUnitConfigurationVO[0];
        public BattleUnitConfigurationVO[] Helpers = new BattleUnitConfigurationVO[0];

        public IReadyOnlyList<IBattleUnitEntity> Enemies
        {
            get { return ((IBattleUnitEntity[])EnemyUnits).AsReadOnly(); }
        }
    }
}
