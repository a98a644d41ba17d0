using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Dungeon.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Dungeon.Model
{
    /// <summary>
    /// Today's daily dungeon zone and when it closes, in Unix seconds (UTC), as the server sends them.
    /// </summary>
    public class DungeonProgressModel : BaseModel
    {
        public IDungeonZoneEntity CurrentZone { get; set; }

        public long ExpirationTimestamp { get; set; }
    }
}
