using ElroRia.RiftWorlds.Communication.Model;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Model
{
    /// <summary>
    /// The built battle grid's measures: the size of a cell and of the border drawn around the player's
    /// half.
    /// </summary>
    public class BattleFieldModel : BaseModel
    {
        public float CellWidth { get; set; }

        public float CellHeight { get; set; }

        public float BorderWidth { get; set; }

        public float BorderHeight { get; set; }
    }
}
