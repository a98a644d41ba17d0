using UnityEngine;

/// <summary>
/// In the global namespace, since it is called from files with no common using.
/// </summary>
public static class RequireComponentExtensions
{
    /// <summary>
    /// The object's component of type T, added first if the object has none.
    /// </summary>
    public static T RequireComponent<T>(this GameObject gameObject) where T : Component
    {
        T component = gameObject.GetComponent<T>();
        if (component == null)
        {
            component = gameObject.AddComponent<T>();
        }
        return component;
    }
}
