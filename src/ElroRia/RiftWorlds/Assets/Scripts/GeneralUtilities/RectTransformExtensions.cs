/*
 * Extension method that measures the screen-space, axis-aligned rectangle covering a
 * RectTransform's four world corners.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.GeneralUtilities
{
    public static class RectTransformExtensions
    {
        /// <summary>
        /// The screen rectangle the transform covers, for a canvas drawn over the screen (no camera).
        /// </summary>
        public static Rect BoundsOnScreen(this RectTransform rectTransform)
        {
            // GetWorldCorners fills an array of exactly four corners.
            Vector3[] corners = new Vector3[4];
            rectTransform.GetWorldCorners(corners);

            // A null camera maps world points straight to screen points, the mapping used by an
            // overlay canvas. Corner 0 seeds both min and max.
            Vector2 min = RectTransformUtility.WorldToScreenPoint(null, corners[0]);
            Vector2 max = min;
            // The loop starts at 1 because corner 0 has already seeded the bounds. Taking the min
            // and max of every corner also gives a correct box for rotated transforms.
            for (int i = 1; i < corners.Length; i++)
            {
                Vector2 point = RectTransformUtility.WorldToScreenPoint(null, corners[i]);
                min = new Vector2(Mathf.Min(min.x, point.x), Mathf.Min(min.y, point.y));
                max = new Vector2(Mathf.Max(max.x, point.x), Mathf.Max(max.y, point.y));
            }
            // Example: corners mapping to (10,20), (10,60), (50,60) and (50,20) give a Rect at
            // (10,20) with size 40 by 40.
            return new Rect(min, max - min);
        }
    }
}
