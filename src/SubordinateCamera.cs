using UnityEngine;

/// <summary>
/// One of the battle's cameras: the camera on its pivot (a child the cutter can move onto a hero's bone and
/// back), and the parts on its object that move it each frame: the transposer follows what it is attached
/// to and shakes, the noise drifts the pivot a little, the composer turns it to keep its targets framed and
/// the cutter ends the cuts to the heroes.
/// </summary>
public class SubordinateCamera : MonoBehaviour
{
    private bool initialized;

    public Camera Camera { get; private set; }

    public Transform Pivot { get; private set; }

    public CameraComposer CameraComposer { get; private set; }

    public CameraCutter CameraCutter { get; private set; }

    public CameraTransposer CameraTransposer { get; private set; }

    public CameraNoise CameraNoise { get; private set; }

    public void EnsureInitialize()
    {
        if (initialized)
        {
            return;
        }
        initialized = true;
        Camera = GetComponentInChildren<Camera>(true);
        Pivot = Camera.transform;
        CameraComposer = GetComponent<CameraComposer>();
        CameraCutter = GetComponent<CameraCutter>();
        CameraTransposer = GetComponent<CameraTransposer>();
        CameraNoise = GetComponent<CameraNoise>();
    }

    public void Execute()
    {
        EnsureInitialize();
        float deltaTime = Time.deltaTime;
        CameraTransposer.Execute(deltaTime);
        CameraNoise.Execute(deltaTime);
        CameraComposer.Execute(deltaTime);
        CameraCutter.Execute(deltaTime);
        if (!CameraCutter.IsCameraAttachedToBone)
        {
            Pivot.localPosition = CameraTransposer.PivotOffset + CameraNoise.additiveNoise;
        }
    }
}
