using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model
{
    /// <summary>
    /// Compares rune shapes by value, so dictionaries keyed by shape need no boxing.
    /// </summary>
    public class RuneTypesComparer : IEqualityComparer<RuneTypes>
    {
        public static readonly RuneTypesComparer Instance = new RuneTypesComparer();

        public bool Equals(RuneTypes x, RuneTypes y)
        {
            return x == y;
        }

        public int GetHashCode(RuneTypes obj)
        {
            return (int)obj;
        }
    }
}
