using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.VOs
{
    /// <summary>
    /// The chest system's settings: the player's chest slots; how many free chests wait at most, one
    /// coming every FreeChestInterval seconds; the crown points a crown chest needs and the seconds it
    /// cools down after; and the chests (by configuration id) the free and crown chests are.
    /// </summary>
    [Serializable]
    public class ChestSystemConfigurationVO
    {
        public int ChestSlots;
        public int FreeChestCapacity;
        public int FreeChestInterval;
        public int FreeChestId;
        public int RequiredCrownPoints;
        public int CrownChestCooldown;
        public int CrownChestId;
    }
}
