using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs
{
    /// <summary>
    /// One of the player's heroes as the server keeps it: its id, the hero configuration it is of,
    /// level, XP within the level, stars and the favourite mark. RuneService keeps EquippedRunes, its six
    /// rune slots: the rune of shape n at n - 1, null where it wears none.
    /// </summary>
    public class HeroVO
    {
        public long Id;
        public int ConfigId;
        public int Level;
        public int Xp;
        public int StarValue;
        public bool Favorite;
        public InternalList<RuneVO> EquippedRunes = new InternalList<RuneVO> { null, null, null, null, null, null };
    }
}
