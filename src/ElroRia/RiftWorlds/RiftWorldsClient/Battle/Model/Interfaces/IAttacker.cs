using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces
{
    /// <summary>
    /// A hero in battle as the one that attacks.
    /// </summary>
    public interface IAttacker
    {
        int InGameId { get; }

        RVector3 Position { get; }

        ITarget CurrentTarget { get; }

        AttackPreferences PreferredTargetType { get; }
    }
}
