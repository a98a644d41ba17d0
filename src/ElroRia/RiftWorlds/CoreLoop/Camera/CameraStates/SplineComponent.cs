/*
 * Reads its children's world positions fresh on every call, so moving or reordering children
 * changes the path at once. GetPoint turns a time into a distance along the polyline and walks the
 * segments to the one that holds that distance. GetNearestTimeOnSpline projects a position onto
 * each segment, keeps the closest projection, and turns its distance along the path back into a
 * time. Segments are straight.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Camera.CameraStates
{
    /// <summary>
    /// A path through its children's positions, in their order, walked by time from 0 (the first) to 1
    /// (the last) at even speed along its length.
    /// </summary>
    public class SplineComponent : MonoBehaviour
    {
        public Vector3 GetPoint(float time)
        {
            List<Vector3> points = GetPoints();
            if (points.Count == 0)
            {
                return transform.position;
            }
            // Example: with points (0,0,0), (2,0,0) and (2,4,0) the length is 6, so time 0.5 gives
            // 3. The first segment uses 2, leaving 1 of the second's 4, which is the point
            // (2,1,0).
            float remaining = Mathf.Clamp01(time) * GetLength(points);
            for (int i = 1; i < points.Count; i++)
            {
                float segment = Vector3.Distance(points[i - 1], points[i]);
                // Zero-length segments, from two children at one spot, are skipped, so the
                // division never sees zero.
                if (remaining <= segment && segment > 0f)
                {
                    return Vector3.Lerp(points[i - 1], points[i], remaining / segment);
                }
                remaining -= segment;
            }
            // Reached with a single child, or when rounding leaves remaining slightly above the
            // last segment.
            return points[points.Count - 1];
        }

        /// <summary>
        /// The time of the path's point nearest to a position.
        /// </summary>
        public float GetNearestTimeOnSpline(Vector3 position)
        {
            List<Vector3> points = GetPoints();
            float length = GetLength(points);
            if (length <= 0f)
            {
                // Fewer than two children, or all of them at one spot, give length 0 and time 0.
                return 0f;
            }
            float bestTime = 0f;
            float bestDistance = float.MaxValue;
            float walked = 0f;
            for (int i = 1; i < points.Count; i++)
            {
                Vector3 segment = points[i] - points[i - 1];
                float segmentLength = segment.magnitude;
                // The projection is clamped to the segment, so a position beyond either end maps
                // to that end.
                float along = segmentLength > 0f ? Mathf.Clamp(Vector3.Dot(position - points[i - 1], segment) / segmentLength, 0f, segmentLength) : 0f;
                float distance = Vector3.Distance(position, points[i - 1] + segment.normalized * along);
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    // Example: with the points above and position (3,1,0), the second segment is
                    // nearest at (2,1,0), distance 1, so the time is (2+1)/6 = 0.5. Because the
                    // test is strict, ties keep the earlier segment.
                    bestTime = (walked + along) / length;
                }
                walked += segmentLength;
            }
            return bestTime;
        }

        private List<Vector3> GetPoints()
        {
            List<Vector3> points = new List<Vector3>();
            foreach (Transform child in transform)
            {
                points.Add(child.position);
            }
            return points;
        }

        private static float GetLength(List<Vector3> points)
        {
            float length = 0f;
            for (int i = 1; i < points.Count; i++)
            {
                length += Vector3.Distance(points[i - 1], points[i]);
            }
            return length;
        }
    }
}
