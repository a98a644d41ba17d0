/*
 * Holds three public float fields and is marked Serializable. It offers distance, addition,
 * scaling by a float and conversion to the engine's Vector3. As a struct it is copied on
 * assignment, and its default value is the origin.
 */
using System;
using UnityEngine;

namespace ElroRia.RiftWorlds.GeneralUtilities.MathHelper
{
    /// <summary>
    /// The game logic's own 3D vector, free of the engine; ToVector3 turns it into the engine's.
    /// </summary>
    [Serializable]
    public struct RVector3
    {
        public float x;
        public float y;
        public float z;

        public RVector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance(RVector3 a, RVector3 b)
        {
            float dx = a.x - b.x;
            float dy = a.y - b.y;
            float dz = a.z - b.z;
            // Computed in double through Math.Sqrt and cast back to float; for example, (0,0,0) to
            // (3,4,0) gives 5.
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public static RVector3 operator +(RVector3 a, RVector3 b)
        {
            return new RVector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static RVector3 operator *(RVector3 a, float d)
        {
            return new RVector3(a.x * d, a.y * d, a.z * d);
        }

        public Vector3 ToVector3()
        {
            return new Vector3(x, y, z);
        }
    }
}
