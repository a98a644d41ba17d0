using System.Collections.Generic;

namespace ElroRia.RiftWorlds.GeneralUtilities.DataStructures
{
    public static class ShuffleExtensions
    {
        /// <summary>
        /// Puts the items in a random order, in place (Fisher-Yates with the engine's Random).
        /// </summary>
        public static void Shuffle<T>(this IList<T> list)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = UnityEngine.Random.Range(0, i + 1);
                T item = list[i];
                list[i] = list[j];
                list[j] = item;
            }
        }
    }
}
