using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Content.Signals
{
    /// <summary>
    /// Progress of a content download: the file being loaded and the number of files, then the
    /// bytes loaded of the file and its size. It may come from another thread.
    /// </summary>
    public class UpdateContentProgressSignal : Signal<int, int, long, long>
    {
    }
}
