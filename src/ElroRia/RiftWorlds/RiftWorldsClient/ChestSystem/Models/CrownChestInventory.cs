namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models
{
    /// <summary>
    /// The crown chest: the crown points gathered towards it and the points it takes, whether it is
    /// ready to collect, and the seconds left while it cools down after a collect.
    /// </summary>
    public class CrownChestInventory
    {
        public int CrownPoints { get; set; }

        public int RequiredCrownPoints { get; set; }

        public float CrownChestCooldown { get; set; }

        public bool IsCrownChestAvailable
        {
            get { return !IsCrownChestOnCooldown && CrownPoints >= RequiredCrownPoints; }
        }

        public bool IsCrownChestOnCooldown
        {
            get { return CrownChestCooldown > 0f; }
        }
    }
}
