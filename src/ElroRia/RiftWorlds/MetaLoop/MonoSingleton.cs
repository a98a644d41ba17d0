using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop
{
    /// <summary>
    /// One instance of a behaviour for the whole game: the one in the scene, or a new one made on first use.
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T instance;

        public static bool HasInstance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                }
                return instance != null;
            }
        }

        public static T Instance
        {
            get
            {
                if (!HasInstance)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return instance;
            }
        }
    }
}
