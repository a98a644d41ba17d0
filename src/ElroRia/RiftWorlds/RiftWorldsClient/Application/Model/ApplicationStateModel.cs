using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Enum;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Application.Model
{
    /// <summary>
    /// The application's current state. Each change raises ApplicationStateUpdatedSignal with the new
    /// state; setting the state it already has changes nothing.
    /// </summary>
    public class ApplicationStateModel : BaseModel
    {
        public ApplicationStates ApplicationState { get; private set; }

        public void SetApplicationState(ApplicationStates state)
        {
            if (ApplicationState == state)
            {
                return;
            }

            ApplicationState = state;
            SignalRegistry<ApplicationStates>.Get<ApplicationStateUpdatedSignal>().Dispatch(state);
        }
    }
}
