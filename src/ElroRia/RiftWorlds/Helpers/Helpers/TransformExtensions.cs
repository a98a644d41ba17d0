using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Helpers
{
    public static class TransformExtensions
    {
        /// <summary>
        /// The path from the transform down to one of its descendants, in Transform.Find's form
        /// ("Hips/Spine/Neck"); empty for the transform itself, null for a transform not below it.
        /// </summary>
        public static string GetChildRelativePath(this Transform transform, Transform child)
        {
            if (child == null)
            {
                return null;
            }

            string path = string.Empty;
            for (Transform current = child; current != transform; current = current.parent)
            {
                if (current == null)
                {
                    return null;
                }
                path = path.Length == 0 ? current.name : current.name + "/" + path;
            }
            return path;
        }

        /// <summary>
        /// The descendant at a path made by GetChildRelativePath; null if it is no longer there or
        /// the path is null.
        /// </summary>
        public static Transform GetChildFromPath(this Transform transform, string path)
        {
            return path == null ? null : transform.Find(path);
        }

        /// <summary>
        /// Destroys every child of the transform (at the end of the frame, as Destroy does).
        /// </summary>
        public static void DestroyChildren(this Transform transform)
        {
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Object.Destroy(transform.GetChild(i).gameObject);
            }
        }
    }
}
