/*
 * Exposes camera reactions to the graph. ShowActionCamera holds state and cycles through
 * configurations of the action camera rig loaded in Start.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Tools.RWCam.Scripts;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using React;
using UnityEngine;

[ReactExpose]
public class ReactCameraManager : BaseReactBehaviour
{
    private CameraRig actionCamConfig;
    private CameraRigConfiguration currentActionCamConfig;

    protected void Start()
    {
        // This is loaded in Start, so ShowActionCamera needs Start to have run first, or
        // actionCamConfig is still null.
        actionCamConfig = ResourceManager.Get<CameraRig>("Configuration/Cameras/ActionCamera");
    }

    public React.NodeResult ShowSkillCam(ShowSkillCameraEvent ev)
    {
        return React.NodeResult.Success;
    }

    public React.NodeResult RevertCameraPositionEvent(RevertCameraPositionEvent ev)
    {
        return React.NodeResult.Success;
    }

    public React.NodeResult ShowActionCamera(ShowActionCameraEvent ev)
    {
        // Each call passes the previously chosen configuration (null on the first call) to NextOf
        // and keeps the result for the next call.
        currentActionCamConfig = actionCamConfig.configs.NextOf(currentActionCamConfig);
        return React.NodeResult.Success;
    }

    public void FollowCurrentHero()
    {
    }

    public void ActivateStrategyCam()
    {
    }

    public bool CanFollowHero()
    {
        return false;
    }
}
