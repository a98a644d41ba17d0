/*
 * Lists the visual styles a message box can take; ShopService uses NoImage.
 */
namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup
{
    public enum MessageBoxAppearances
    {
        Standard,
        NoImage,
        Red,
        Rotate,
        Scale,
        Shake
    }
}
