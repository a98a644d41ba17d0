// Stand-in for the game server: one part of a reward as the server keeps it.
using System.Text.Json.Serialization;

namespace RiftWorldsServer
{
    /// <summary>
    /// What a reward part gives: its type (the client's RewardTypes name), the item where the type
    /// needs one (the hero configuration, the rune drop, the chest), and the amount; a hero part also
    /// its stars, a rune part the rune once it is known.
    /// </summary>
    public class RewardPartRecord
    {
        public string Type { get; set; }

        public int ItemId { get; set; }

        public int Amount { get; set; }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public int Stars { get; set; }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public RuneRecord Rune { get; set; }
    }
}
