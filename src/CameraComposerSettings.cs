/*
 * Inspector values read by CameraComposer: the zoom switch, smoothing times, maximum turn speed,
 * the soft rectangle's viewport ranges and the allowed field of view.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class CameraComposerSettings : MonoBehaviour
{
    [Header("Zoom")]
    public bool zoomToFit;
    
    [Header("Rotation")]
    public float rotateSmoothTime = 1.0f;
    public float maxRotationSpeed = 180.0f;
    [MinMaxSlider(0.0f, 1.0f)]
    public Vector2 softHorizontal = new Vector2(0.15f, 0.5f);
    [MinMaxSlider(0.0f, 1.0f)]
    public Vector2 softVertical = new Vector2(0.15f, 0.5f);
    public float zoomSmoothTime = 1.0f;

    /// <summary>
    /// Data saved under the name zoomRange still loads into this field. x is the narrowest and y
    /// the widest angle in degrees.
    /// </summary>
    [FormerlySerializedAs("zoomRange")]
    [MinMaxSlider(0.1f, 90.0f)]
    public Vector2 fieldOfViewRange = new Vector2(18.0f, 70.0f);
}
