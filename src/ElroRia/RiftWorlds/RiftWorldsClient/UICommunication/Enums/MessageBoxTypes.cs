/*
 * Lists message box kinds; Ok and OK are both aliases of OkOnly.
 */
namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums
{
    public enum MessageBoxTypes
    {
        OkOnly,
        Ok = OkOnly,
        OK = OkOnly,
        YesNo,
        OkWithInputField
    }
}
