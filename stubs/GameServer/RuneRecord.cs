// Stand-in for the game server: one of a player's runes as the server keeps it.
using System.Collections.Generic;

namespace RiftWorldsServer
{
    /// <summary>
    /// A rune: its id, shape (1 to 6, one for each of a hero's rune slots), set, stars and level, its
    /// effects, the hero that wears it (-1 for none) and whether it is new: given to the player and not
    /// seen yet.
    /// </summary>
    public class RuneRecord
    {
        public int RuneId { get; set; }

        public int Type { get; set; }

        public int SetId { get; set; }

        public int Stars { get; set; }

        public int Level { get; set; }

        public RuneEffectRecord PrimaryEffect { get; set; }

        public RuneEffectRecord InnateEffect { get; set; }

        public List<RuneEffectRecord> SecondaryEffects { get; set; } = new List<RuneEffectRecord>();

        public long HeroId { get; set; } = -1;

        public bool IsNew { get; set; }
    }

    /// <summary>
    /// One effect of a rune: the stat it raises (the client's RuneEffects name) and by how much.
    /// </summary>
    public class RuneEffectRecord
    {
        public string EffectType { get; set; }

        public float EffectValue { get; set; }
    }
}
