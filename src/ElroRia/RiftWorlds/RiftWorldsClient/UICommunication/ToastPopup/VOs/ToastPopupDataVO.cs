using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.ToastPopup.VOs
{
    /// <summary>
    /// A toast notice: its kind, which picks the background and icon, and the text ids of its
    /// title and text.
    /// </summary>
    public class ToastPopupDataVO
    {
        public ToastPopupTypes Type;
        public string Title;
        public string Text;
    }
}
