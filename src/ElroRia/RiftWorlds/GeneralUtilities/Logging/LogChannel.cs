/*
 * Declares the log channel enum; Camera, its only member, is zero.
 */
namespace ElroRia.RiftWorlds.GeneralUtilities.Logging
{
    public enum LogChannel
    {
        Camera
    }
}
