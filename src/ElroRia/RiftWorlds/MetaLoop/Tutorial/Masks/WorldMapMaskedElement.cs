/*
 * Masks the world map object named after the given world, at "WorldMapContainer/Worlds/" plus the
 * enum name plus "World", seen through the map camera.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks
{
    public class WorldMapMaskedElement : WorldObjectMaskedElement
    {
        public WorldMapMaskedElement(Worlds world)
            : base("WorldMapContainer/Worlds/" + world + "World")
        {
            CameraName = "MapCamera";
        }
    }
}
