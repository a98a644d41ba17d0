using System.Collections.Generic;

namespace ElroRia.RiftWorlds.GeneralUtilities.Collections.api
{
    /// <summary>
    /// A list its holder hands out for reading only: count, index and enumeration.
    /// </summary>
    public interface IReadyOnlyList<T> : IReadOnlyList<T>
    {
    }
}
