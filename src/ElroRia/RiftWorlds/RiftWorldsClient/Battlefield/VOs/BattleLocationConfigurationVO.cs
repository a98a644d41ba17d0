using System;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Balancing;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs
{
    /// <summary>
    /// A battle location as configured: its id and name, its battle scene, its index among the
    /// scene's locations, the world it is in and its layout.
    /// </summary>
    [Serializable]
    public class BattleLocationConfigurationVO : IBattleLocationEntity
    {
        public int Id;
        public string Name;
        public SceneNames Scene;
        public int LocationIndex;
        public Worlds World;
        public BattleLayoutVO Layout;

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

        BattleLayoutVO IBattleLocationEntity.Layout
        {
            get { return Layout; }
        }

        IWorldEntity IBattleLocationEntity.World
        {
            get { return ServiceRegistry.Get<PvEWorldsService>().GetWorldEntity(World); }
        }
    }
}
