using System;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces
{
    /// <summary>
    /// A hero's skill in battle, run by its own behaviour tree: what it is, whose it is, its cooldown,
    /// and its execution on a target.
    /// </summary>
    public interface IReactSkillEntity
    {
        /// <summary>
        /// Raised when an execution of the skill ends.
        /// </summary>
        event Action OnExecutionFinished;

        SkillConfigurationVO Configuration { get; }

        HeroAdapter Hero { get; }

        ITarget Target { get; }

        bool IsExecuting { get; }

        float Cooldown { get; }

        float RemainingCooldown { get; }

        bool IsActivateable(ITarget target);

        bool Execute(ITarget target);

        void Reset();
    }
}
