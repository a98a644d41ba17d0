/*
 * Stores camera placements as a list in an asset. Each configuration holds a position and a
 * forward direction relative to some transform and converts them to world space against it.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class CameraRig : ScriptableObject
{
    public List<CameraRigConfiguration> configs = new List<CameraRigConfiguration>(); 

    public CameraRigConfiguration Default
    {
        // Default is the first entry, so reading it with an empty list throws.
        get {  return configs[0]; }
    }
}

[System.Serializable]
public class CameraRigConfiguration
{
    public Vector3 position;
    public Vector3 forward;

    public Vector3 TransformPosition(Transform other)
    {
        return other.TransformPoint(position);
    }

    public Quaternion TranformRotation(Transform other)
    {
        return other.rotation * Rotation;
    }

    public Quaternion Rotation
    {
        get { return Quaternion.LookRotation(forward, Vector3.up); }
        // The setter keeps only the forward direction, and the getter rebuilds it with world up,
        // so roll is lost.
        set { forward = value * Vector3.forward; }
    }
}
