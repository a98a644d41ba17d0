using System.Collections.Generic;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs
{
    /// <summary>
    /// One of the player's runes as the server keeps it: its id, shape (its RuneTypes value), set, stars
    /// and level, its effects, the hero it is equipped to (-1 for none) and whether it is new (not seen by
    /// the player yet). Its rarity is the number of its secondary effects.
    /// </summary>
    public class RuneVO
    {
        public int RuneId;
        public int Type;
        public int SetId;
        public int Stars;
        public int Level;
        public RuneEffectVO PrimaryEffect;
        public RuneEffectVO InnateEffect;
        public List<RuneEffectVO> SecondaryEffects = new List<RuneEffectVO>();
        public long HeroId = -1;
        public bool IsNew;
    }
}
