/*
 * Declares a delegate type for a callback that takes one message string.
 */
namespace ElroRia.RiftWorlds.Communication.Services
{
    public delegate void InfoDelegate(string message);
}
