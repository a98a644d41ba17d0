/*
 * Lists message box results; BOX_OK is an alias equal to Ok.
 */
namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums
{
    public enum MessageBoxResultActionTypes
    {
        Ok,
        BOX_OK = Ok,
        No
    }
}
