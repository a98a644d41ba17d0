using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces
{
    /// <summary>
    /// What a hero's floating health bar shows of it: its stars, level and leadership before the fight,
    /// and where above the hero the bar floats during it.
    /// </summary>
    public interface IHeroHealthBarData
    {
        int InGameId { get; }

        Teams Team { get; }

        int StarValue { get; }

        int Level { get; }

        bool IsLeader { get; }

        /// <summary>
        /// The bar's point from where the hero stands.
        /// </summary>
        RVector3 HealthBarPosition { get; }
    }
}
