using System;
using UnityEngine;

namespace ElroRia.RiftWorlds.GeneralUtilities.MathHelper
{
    /// <summary>
    /// The game logic's own 2D vector, free of the engine; ToVector2 turns it into the engine's.
    /// </summary>
    [Serializable]
    public struct RVector2
    {
        public static readonly RVector2 Zero = new RVector2(0f, 0f);

        public float x;
        public float y;

        public RVector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public Vector2 ToVector2()
        {
            return new Vector2(x, y);
        }
    }
}
