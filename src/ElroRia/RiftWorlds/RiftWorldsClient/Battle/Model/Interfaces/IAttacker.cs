using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces
{
    /// <summary>
    /// A hero in battle as the one that attacks.
    /// </summary>
    public interface IAttacker
    {
        int InGameId { get; }

        Teams Team { get; }

        RVector3 Position { get; }

        ITarget CurrentTarget { get; }

        AttackPreferences PreferredTargetType { get; }
    }
}
