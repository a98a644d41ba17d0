/*
 * Keeps a link to the drop camera settings on a required child object and can replace them with a
 * copy of another configuration's settings.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Extensions;
using ElroRia.RiftWorlds.GeneralUtilities.Extensions.ReadOnlyCollections;
using UnityEngine;

public class BattleFieldConfiguration : MonoBehaviour
{
    public DropCameraConfiguration cameraConfig;

    private Transform cameraConfigGO;

    void Reset()
    {
        Validate();
    }

    public void Validate()
    {
        cameraConfigGO = gameObject.RequireChild("DropCameraConfig", typeof(DropCameraConfiguration));
        cameraConfig = cameraConfigGO.GetComponent<DropCameraConfiguration>();
    }

    public void CopyCamerasFrom(BattleFieldConfiguration other)
    {
        Validate();

        // The old component is destroyed first, so after the copy the child holds one
        // DropCameraConfiguration and the field points at the new one.
        DestroyImmediate(cameraConfig);
        cameraConfig = other.cameraConfig.CopyTo(cameraConfigGO.gameObject);
    }
}
