/*
 * Declares two severity details; ADVANCED, declared first, is the zero default.
 */
namespace ElroRia.RiftWorlds.GeneralUtilities.Logging
{
    public enum LogSeverityDetail
    {
        ADVANCED,
        MEDIUM
    }
}
