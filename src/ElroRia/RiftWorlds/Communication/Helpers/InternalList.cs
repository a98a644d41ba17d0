using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;

namespace ElroRia.RiftWorlds.Communication.Helpers
{
    /// <summary>
    /// The list the services fill and hand out. It stays theirs: a caller that keeps the contents
    /// copies them, for example with ToList.
    /// </summary>
    public class InternalList<T> : List<T>, IReadyOnlyList<T>
    {
        /// <summary>
        /// A new list with the current contents.
        /// </summary>
        public List<T> ToList()
        {
            return new List<T>(this);
        }
    }
}
