/*
 * Button that also drives a notification tag child found at path NotificationTag during Awake; its
 * three setters pass the number, the label and the visibility on to that tag.
 */
namespace ElroRia.RiftWorlds.UI
{
    public class BaseButtonWithNotificationTag : BaseButton
    {
        private BaseNotificationTag notificationTag;

        protected override void Awake()
        {
            base.Awake();
            // Looked up after base Awake; the setters have no null check, so they need this child
            // to exist.
            notificationTag = GetUIComponent<BaseNotificationTag>("NotificationTag");
        }

        public virtual void SetNotificationNumber(int number)
        {
            notificationTag.SetTagNumber(number);
        }

        public virtual void SetNotificationLabel(string label)
        {
            notificationTag.SetTagLabel(label);
        }

        public virtual void SetNotificationTagActive(bool active)
        {
            notificationTag.SetVisible(active);
        }
    }
}
