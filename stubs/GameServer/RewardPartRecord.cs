// Stand-in for the game server: one part of a reward as the server keeps it.
namespace RiftWorldsServer
{
    /// <summary>
    /// What a reward part gives: its type (the client's RewardTypes name), the item where the type
    /// needs one, and the amount.
    /// </summary>
    public class RewardPartRecord
    {
        public string Type { get; set; }

        public int ItemId { get; set; }

        public int Amount { get; set; }
    }
}
