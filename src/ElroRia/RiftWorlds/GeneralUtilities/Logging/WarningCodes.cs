/*
 * Declares warning codes; UNABLE_TO_LOAD_RESOURCE is the only one and is zero.
 */
namespace ElroRia.RiftWorlds.GeneralUtilities.Logging
{
    public enum WarningCodes
    {
        UNABLE_TO_LOAD_RESOURCE
    }
}
