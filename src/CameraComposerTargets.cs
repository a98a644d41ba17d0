/*
 * Keeps the list of transforms a composer camera should frame. On each CalculateTargets call it
 * turns them into an average world centre and a viewport bounding rect, which CameraComposer
 * reads. Null or inactive entries are removed from the list during that call, so the list shrinks
 * as targets go away. The SubordinateCamera found in Awake supplies the projection.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraComposerTargets : MonoBehaviour
{
    /// <summary>
    /// Each target is framed one world unit above its transform position.
    /// </summary>
    private readonly Vector3 Offset = Vector3.up;

    public List<Transform> rendererTargets = new List<Transform>();

#pragma warning disable 219
    [HideInInspector]
    public List<Rect> TargetRects = new List<Rect>();

    [HideInInspector]
    public Rect TargetBounds;

    [HideInInspector]
    public Vector3 TargetCenter;

    [HideInInspector]
    public float RectDepth;

    [HideInInspector]
    public SubordinateCamera SubordinateCamera;

#pragma warning restore 219
    public void ClearTargets()
    {
        rendererTargets.Clear();
    }

    public void Set(Transform target)
    {
        rendererTargets.Clear();
        rendererTargets.Add(target);
    }
    
    public void Add(Transform target)
    {
        // Add ignores duplicates, but neither AddRange overload checks, so the list can still hold
        // repeats.
        if (rendererTargets.Contains(target))
        {
            return;
        }

        rendererTargets.Add(target);
    }

    public void AddRange(Transform[] targets)
    {
        rendererTargets.AddRange(targets);
    }

    public void AddRange(List<Transform> targets)
    {
        rendererTargets.AddRange(targets);
    }

    public void Remove(Transform target)
    {
        // Loops until none are left, since AddRange may have added the same transform more than
        // once.
        while (rendererTargets.Contains(target))
        {
            rendererTargets.Remove(target);
        }
    }    
    
    public bool HasTargets
    {
        get
        {
            return rendererTargets.Count > 0;
        }
    }

    void Awake()
    {
        SubordinateCamera = GetComponent<SubordinateCamera>();
    }

    public void CalculateTargets()
    {
        TargetRects.Clear();

        // xMin and yMin start at float.MaxValue so the first target's viewport point replaces
        // them.
        TargetBounds = new Rect(float.MaxValue, float.MaxValue, float.MinValue, float.MinValue);
        TargetCenter = Vector3.zero;

        if (rendererTargets.Count <= 0)
        {
            return;
        }

        // Walks backwards so that RemoveAt does not shift entries not yet visited.
        for (int i = rendererTargets.Count - 1; i >= 0; i--)
        {
            var rendererTarget = rendererTargets[i];

            if (rendererTarget == null || rendererTarget.gameObject.activeSelf == false)
            {
                rendererTargets.RemoveAt(i);
                continue;
            }

            // Sums the offset points; they are divided by the surviving count after the loop.
            TargetCenter += rendererTarget.position + Offset;


            // Converting to Vector2 drops the viewport depth, so targets behind the camera are
            // still counted in the bounds.
            Vector2 viewportPos = SubordinateCamera.Camera.WorldToViewportPoint(rendererTarget.position + Offset);
            TargetBounds.xMin = Mathf.Min(TargetBounds.xMin, viewportPos.x);
            TargetBounds.xMax = Mathf.Max(TargetBounds.xMax, viewportPos.x);

            TargetBounds.yMin = Mathf.Min(TargetBounds.yMin, viewportPos.y);
            TargetBounds.yMax = Mathf.Max(TargetBounds.yMax, viewportPos.y);
        }

        // If every target was removed above, the count is zero and the center stays at zero.
        if (rendererTargets.Count > 0)
        {
            TargetCenter /= rendererTargets.Count;
        }
    }
}
