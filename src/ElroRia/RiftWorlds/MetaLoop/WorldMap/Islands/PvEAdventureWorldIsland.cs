/*
 * Shows one PvE adventure world, chosen in the Unity inspector, as an island. On initialization it
 * asks the PvE worlds service for that world's state, locks the island when the world is not
 * unlocked and shows the world's localized name.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Balancing;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.WorldMap.Islands
{
    public class PvEAdventureWorldIsland : WorldIsland
    {
        [SerializeField]
        private Worlds worldType;

        public override GameModeTypes GameMode => GameModeTypes.PvEAdventure;

        public override Worlds World => worldType;

        public override void InitializeViewFromCore()
        {
            var world = ServiceRegistry.Get<PvEWorldsService>().GetWorld(worldType);
            SetWorldLocked(!world.Unlocked);
            SetupWorldName(world.World.NameLocaTag);
        }
    }
}
