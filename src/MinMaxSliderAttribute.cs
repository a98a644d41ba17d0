/*
 * Attribute carrying the lower and upper bounds given to MinMaxSlider on serialized Vector2
 * fields.
 */
using UnityEngine;

public class MinMaxSliderAttribute : PropertyAttribute
{
    public readonly float max;
    public readonly float min;

    public MinMaxSliderAttribute(float min, float max)
    {
        this.min = min;
        this.max = max;
    }
}
