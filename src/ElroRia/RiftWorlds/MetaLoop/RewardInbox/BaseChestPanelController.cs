/*
 * Base for chest panels: Awake finds a cooldown container and a collect button by child name, and
 * the collect button's press is wired to OnPressedCollect between RegisterView and UnRegisterView.
 * The update, core-registration and collect hooks are empty here, for subclasses to fill.
 */
using ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests;
using ElroRia.RiftWorlds.UI;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    public class BaseChestPanelController : BaseUI
    {
        protected ChestCooldownContainer cooldownContainer;
        protected BaseButton collectButton;

        protected override void Awake()
        {
            base.Awake();

            cooldownContainer = GetUIComponent<ChestCooldownContainer>("CooldownContainer");
            collectButton = GetUIComponent<BaseButton>("CollectButton");
        }

        /// <summary>
        /// Only refreshes the timer label, so a subclass must have its state ready before this
        /// runs.
        /// </summary>
        public virtual void UpdateData()
        {
            UpdateTimerLabel();
        }

        protected virtual void UpdateTimerLabel()
        {
        }

        public virtual void RegisterView()
        {
            collectButton.AddPressedListener(OnPressedCollect);
        }

        public virtual void RegisterCore()
        {

        }

        public virtual void UnRegisterView()
        {
            collectButton.RemovePressedListener(OnPressedCollect);
        }

        public virtual void UnRegisterCore()
        {
        }

        protected virtual void OnPressedCollect()
        {
        }

        protected virtual void OnCollectChest()
        {
        }
    }
}
