using UnityEngine;

namespace ElroRia.RiftWorlds.GeneralUtilities.MathHelper
{
    /// <summary>
    /// Turns the engine's vectors into the game logic's.
    /// </summary>
    public static class VectorExtensions
    {
        public static RVector2 ToRVector2(this Vector2 vector)
        {
            return new RVector2(vector.x, vector.y);
        }

        public static RVector3 ToRVector3(this Vector3 vector)
        {
            return new RVector3(vector.x, vector.y, vector.z);
        }

        /// <summary>
        /// Rounds each coordinate down, so 2.7 and -0.3 become 2 and -1.
        /// </summary>
        public static IntVector2 ToIntVector2(this Vector2 vector)
        {
            return new IntVector2(Mathf.FloorToInt(vector.x), Mathf.FloorToInt(vector.y));
        }
    }
}
