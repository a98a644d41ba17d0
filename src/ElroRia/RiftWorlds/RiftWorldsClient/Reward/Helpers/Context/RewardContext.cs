using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Context
{
    /// <summary>
    /// Opens a reward popup: the occasion, the reward, whether its items' actions are offered and what
    /// runs when the popup closes.
    /// </summary>
    public class RewardContext : TransitionContext
    {
        public RewardContext(RewardPopupTypes popupType, RewardVO reward, bool enableActions, GenericAction onCloseRewaradAction)
        {
            PopupType = popupType;
            Reward = reward;
            EnableActions = enableActions;
            OnCloseRewaradAction = onCloseRewaradAction;
        }

        /// <summary>
    /// Shows the parts of a configured reward at the most each can give, without actions.
    /// </summary>
    public RewardContext(RewardPopupTypes popupType, RewardConfigurationVO reward)
        : this(popupType, new RewardVO(reward), false, null)
    {
    }

    public RewardPopupTypes PopupType { get; private set; }

        public RewardVO Reward { get; private set; }

        public bool EnableActions { get; private set; }

        public GenericAction OnCloseRewaradAction { get; private set; }
    }
}
