/*
 * Shows a chest cooldown in a label found by name in Awake, formatting seconds through the
 * TimeService.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests
{
    public class ChestCooldownContainer : BaseUI
    {
        private BaseLabel cooldownLabel;

        protected override void Awake()
        {
            base.Awake();

            cooldownLabel = GetUIComponent<BaseLabel>("CooldownLabel");
        }

        /// <summary>
        /// Each call replaces the label text with the newly formatted duration.
        /// </summary>
        public virtual void SetSeconds(float seconds)
        {
            cooldownLabel.SetLabel(ServiceRegistry.Get<TimeService>().FormatDuration(seconds));
        }
    }
}
