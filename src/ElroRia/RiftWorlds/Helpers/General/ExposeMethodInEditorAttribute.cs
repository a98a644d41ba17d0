using System;

namespace ElroRia.RiftWorlds.Helpers.General
{
    /// <summary>
    /// Marks a parameterless method the editor offers as a button, to try it out by hand.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ExposeMethodInEditorAttribute : Attribute
    {
    }
}
