using System;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs
{
    /// <summary>
    /// A battle location as configured: its id and name, its battle scene and its index among the
    /// scene's locations.
    /// </summary>
    [Serializable]
    public class BattleLocationConfigurationVO : IBattleLocationEntity
    {
        public int Id;
        public string Name;
        public SceneNames Scene;
        public int LocationIndex;

        string IBattleLocationEntity.Name
        {
            get { return Name; }
        }

        SceneNames IBattleLocationEntity.Scene
        {
            get { return Scene; }
        }

        int IBattleLocationEntity.LocationIndex
        {
            get { return LocationIndex; }
        }
    }
}
