// Stand-in for UniExtensions: the GameObject extension the game calls.
using UnityEngine;

namespace UniExtensions
{
    public static class GameObjectExtensions
    {
        /// <summary>
        /// The child at a path below the object (names joined by '/'); null when there is none.
        /// </summary>
        public static GameObject FindChild(this GameObject gameObject, string path)
        {
            Transform child = gameObject.transform.Find(path);
            return child != null ? child.gameObject : null;
        }
    }
}
