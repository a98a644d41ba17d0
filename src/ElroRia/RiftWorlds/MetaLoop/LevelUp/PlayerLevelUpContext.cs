namespace ElroRia.RiftWorlds.MetaLoop.LevelUp
{
    using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
    using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Context;

    /// <summary>
    /// Player level up context.
    /// </summary>
    public class PlayerLevelUpContext : PopupDialogTransitionContext
    {
        /// <summary>
        /// New Player level.
        /// </summary>
        public int NewLevel { get; private set; }

        /// <summary>
        /// Reward object for new level unlock
        /// </summary>
        public RewardVO Reward { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayerLevelUpContext" /> class.
        /// </summary>
        /// <param name="newLevel">New level.</param>
        /// <param name="reward">Reward.</param>
        public PlayerLevelUpContext(int newLevel, RewardVO reward)
            : base(false)
        {
            // Both values are kept exactly as passed. base(false) is passed to the popup
            // transition context, which is not defined here.
            this.NewLevel = newLevel;
            this.Reward = reward;
        }
    }
}
