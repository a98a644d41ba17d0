using System;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// An enemy of a battle's wave as configured.
    /// </summary>
    [Serializable]
    public class BattleUnitConfigurationVO : IBattleUnitEntity
    {
        public int ConfigurationId;
        public int StarLevel = 1;
        public int Level = 1;

        int IBattleUnitEntity.ConfigurationId
        {
            get { return ConfigurationId; }
        }

        int IBattleUnitEntity.StarLevel
        {
            get { return StarLevel; }
        }

        int IBattleUnitEntity.Level
        {
            get { return Level; }
        }
    }
}
