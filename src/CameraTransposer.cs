/*
 * Moves its GameObject to follow attachedTo at a fixed offset and drives a Shaker, created on
 * first use, whose PivotOffset other components read. Execute must be called every frame for both
 * to advance.
 */
using UnityEngine;

public class CameraTransposer : MonoBehaviour
{
    public AnimationCurve LerpAnimation;
    public float LerpDuration;

    private Transform currentAttachedTo; 

    public Transform attachedTo
    {
        get
        {
            return currentAttachedTo;
        }
        set
        {
            // Assigning a target moves the object onto it at once instead of waiting for the next
            // Execute.
            currentAttachedTo = value;

            if (currentAttachedTo != null)
            {
                transform.position = currentAttachedTo.position + offset;
            }
        }
    }

    public Vector3 offset;
            
    public Vector3 PivotOffset
    {
        get
        {
            return shaker.PivotOffset;
        }
    }

    private Shaker shakerInstance;
    private Shaker shaker
    {
        get
        {
            if (shakerInstance == null)
            {
                shakerInstance = new Shaker();
            }

            return shakerInstance;
        }
    }

    public void Shake(float duration, float power)
    {
        shaker.Shake(duration, power);
    }

    public void Validate()
    {
    }

    public void SnapToStart()
    {
    }

    public void Execute(float deltaTime)
    {
        // The shaker advances even when nothing is attached, so its timing keeps running between
        // attachments.
        shaker.Update(deltaTime);

        if (currentAttachedTo == null)
        {
            return;
        }

        transform.position = currentAttachedTo.position + offset;
    }
}
