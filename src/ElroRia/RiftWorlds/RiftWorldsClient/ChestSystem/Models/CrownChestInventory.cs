using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.Services;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models
{
    /// <summary>
    /// The player's crown chest as the server sent it: the crown points gathered, the points the last
    /// battle added, and until when (Unix seconds) the chest cools down after it was opened. It opens
    /// once the points reach the configuration's requirement and it no longer cools down.
    /// </summary>
    public class CrownChestInventory
    {
        public int CrownPoints;
        public int DeltaCrownPoints;
        public long CooldownEndTime;

        public int RequiredCrownPoints
        {
            get { return ServiceRegistry.Get<ChestConfigurationService>().GetSystemConfiguration().RequiredCrownPoints; }
        }

        public float CrownChestCooldown
        {
            get { return FreeChestInventory.SecondsUntil(CooldownEndTime); }
        }

        public bool IsCrownChestOnCooldown
        {
            get { return CrownChestCooldown > 0f; }
        }

        public bool IsCrownChestAvailable
        {
            get { return !IsCrownChestOnCooldown && CrownPoints >= RequiredCrownPoints; }
        }
    }
}
