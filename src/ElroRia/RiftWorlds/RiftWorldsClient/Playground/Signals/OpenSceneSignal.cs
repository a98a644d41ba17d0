/*
 * A Signal subclass with two type arguments, SceneNames and TransitionContext, and no members of
 * its own.
 */
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals
{
    public class OpenSceneSignal : Signal<SceneNames, TransitionContext>
    {
    }
}
