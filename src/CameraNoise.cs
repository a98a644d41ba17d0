/*
 * Produces a smooth wandering offset from Perlin noise on each Execute call and stores it in
 * additiveNoise without moving anything itself. CameraCutter adds that offset to the pivot's local
 * position when it cuts back to the overview. Execute must be called every frame for the noise to
 * advance.
 */
using UnityEngine;

public class CameraNoise : MonoBehaviour
{
    float totalTime;

    [Range(0.0f, 2.0f)]
    public float lfoFrequency = 0.5f;

    [Header("Lateral")]
    [Range(0.0f, 1.0f)]
    public float horizontalFrequency = 0.25f;
    [Range(0.0f, 1.0f)]
    public float horizontalRange = 0.25f;

    [Range(0.0f, 1.0f)]
    [Header("Vertical")]
    public float verticalFrequency = 0.25f;
    [Range(0.0f, 1.0f)]
    public float verticalRange = 0.25f;

    [Range(0.0f, 1.0f)]
    [Header("Forward")]
    public float forwardFrequency = 0.25f;
    [Range(0.0f, 1.0f)]
    public float forwardRange = 0.25f;

    [HideInInspector]
    public Vector3 additiveNoise;

    [HideInInspector]
    public SubordinateCamera SubordinateCamera;

    public void Validate()
    {

    }

    public void Execute(float deltaTime)
    {
        totalTime += deltaTime;

        Transform pivot = SubordinateCamera.Pivot;

        // Each axis samples a different noise row, so the three axes wander independently. Lerp
        // maps a sample of 0.75 to 0.5, which with a range of 0.25 becomes 0.125 units.
        float x = Mathf.Lerp(-1.0f, 1.0f, Mathf.PerlinNoise(totalTime * horizontalFrequency, 1.1f));
        float y = Mathf.Lerp(-1.0f, 1.0f, Mathf.PerlinNoise(totalTime * verticalFrequency, 10.9f));
        float z = Mathf.Lerp(-1.0f, 1.0f, Mathf.PerlinNoise(totalTime * forwardFrequency, 20.9f));

        // Vertical motion follows world up, while lateral and forward motion follow the pivot's
        // own axes.
        Vector3 position = (Vector3.up * y * verticalRange) + (pivot.right * x * horizontalRange) + (pivot.forward * z * forwardRange)
            * Mathf.Sin(totalTime * lfoFrequency);

        additiveNoise = position;
    }
}
