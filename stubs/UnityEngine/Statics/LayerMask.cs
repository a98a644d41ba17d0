// Stand-in for the Unity engine: LayerMask, a bit mask of layers, and the project's layer names. The engine's
// built-in layers keep their indices; the game's own layers (the names it passes) have fixed indices of their
// own: "Heroes" is 9, the layer the battle's line-of-sight check lets through (~(1 << 9)).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
        {
            { "Default", 0 },
            { "TransparentFX", 1 },
            { "Ignore Raycast", 2 },
            { "Water", 4 },
            { "UI", 5 },
            { "Heroes", 9 },
            { "AlwaysVisible", 10 }
        };

        private int m_Mask;

        public int value
        {
            get { return m_Mask; }
            set { m_Mask = value; }
        }

        public static implicit operator int(LayerMask mask)
        {
            return mask.m_Mask;
        }

        public static implicit operator LayerMask(int intVal)
        {
            return new LayerMask { m_Mask = intVal };
        }

        // The layer's index, or -1 for a name no layer has.
        public static int NameToLayer(string layerName)
        {
            int layer;
            return layerName != null && s_Layers.TryGetValue(layerName, out layer) ? layer : -1;
        }

        // The mask of the named layers; names no layer has are left out.
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string layerName in layerNames)
            {
                int layer = NameToLayer(layerName);
                if (layer >= 0)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }
    }
}
