/*
 * Fixes the generic look-up table to int column keys, int row keys and float values, giving Unity
 * a non-generic table type and entry class to serialize.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config.Helpers
{
    [System.Serializable]
    public class IntIntFloatLookUpTable : SerializableLookUpTable<int, int, float, IntIntFloatLookUpTable.SerializableEntry>
    {
        [System.Serializable]
        public class SerializableEntry : SerializableLookUpTable<int, int, float, SerializableEntry>.Entry
        {
        }
    }
}
