/*
 * Declares log severities: MAJOR is the zero default, then MINOR and TRIVIAL.
 */
namespace ElroRia.RiftWorlds.GeneralUtilities.Logging
{
    public enum LogSeverity
    {
        MAJOR,
        MINOR,
        TRIVIAL
    }
}
