/*
 * Declares resume, pause and stop controls for a process that can be suspended.
 */
namespace ElroRia.RiftWorlds.Assets.Tools.React.Scripts.Interfaces
{
    public interface IResumable
    {
        void Resume();
        void Stop();
        void Pause();
    }
}
