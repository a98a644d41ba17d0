/*
 * Declares the log importance enum; HIGH, its only member, is zero.
 */
namespace ElroRia.RiftWorlds.GeneralUtilities.Logging
{
    public enum LogImportance
    {
        HIGH
    }
}
