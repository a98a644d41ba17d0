/*
 * Component that references a CameraRig asset from a scene object.
 */
using UnityEngine;

public class CameraRigInspector : MonoBehaviour
{
    public CameraRig cameraRig;
}
