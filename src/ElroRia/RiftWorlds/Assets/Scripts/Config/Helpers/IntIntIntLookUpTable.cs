/*
 * Same pattern with int values: column key, row key and value are all ints, with a nested concrete
 * entry type.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config.Helpers
{
    [System.Serializable]
    public class IntIntIntLookUpTable : SerializableLookUpTable<int, int, int, IntIntIntLookUpTable.SerializableEntry>
    {
        [System.Serializable]
        public class SerializableEntry : SerializableLookUpTable<int, int, int, SerializableEntry>.Entry
        {
        }
    }
}
