using UnityEngine;

/// <summary>
/// A camera shake: for its duration the pivot is thrown about by up to the shake's power, less and less
/// towards its end.
/// </summary>
public class Shaker
{
    private float duration;
    private float remaining;
    private float power;

    public Vector3 PivotOffset { get; private set; }

    public void Shake(float duration, float power)
    {
        this.duration = duration;
        remaining = duration;
        this.power = power;
    }

    public void Update(float deltaTime)
    {
        if (remaining <= 0f)
        {
            PivotOffset = Vector3.zero;
            return;
        }
        remaining -= deltaTime;
        Vector3 direction = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f));
        PivotOffset = direction * power * Mathf.Clamp01(remaining / duration);
    }
}
