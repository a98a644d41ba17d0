// Stand-in for the Unity engine: ScriptableObject, a data asset. Its Awake and OnEnable run when it is created
// or loaded, as the engine does.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject instance = (ScriptableObject)Activator.CreateInstance(type, true);
            PlayerLoop.Loaded(instance);
            return instance;
        }
    }
}
