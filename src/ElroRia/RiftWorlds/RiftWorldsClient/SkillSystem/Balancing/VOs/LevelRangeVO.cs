using System;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs
{
    /// <summary>
    /// A balancing value that changes with the level: each entry holds the value from its level on,
    /// up to the level of the next entry. Levels below the first entry take the first entry's value;
    /// with no entries the value is 0.
    /// </summary>
    [Serializable]
    public class LevelRangeVO
    {
        [Serializable]
        public class Entry
        {
            public int Level;

            public float Value;
        }

        public List<Entry> Entries = new List<Entry>();

        public float GetValue(int level)
        {
            Entry found = null;
            Entry lowest = null;
            foreach (Entry entry in Entries)
            {
                if (entry.Level <= level && (found == null || entry.Level > found.Level))
                {
                    found = entry;
                }
                if (lowest == null || entry.Level < lowest.Level)
                {
                    lowest = entry;
                }
            }

            Entry result = found ?? lowest;
            return result != null ? result.Value : 0f;
        }

        /// <summary>
        /// Sets the value from a level on, replacing the entry of that level if there is one.
        /// </summary>
        public void Set(int level, float value)
        {
            foreach (Entry entry in Entries)
            {
                if (entry.Level == level)
                {
                    entry.Value = value;
                    return;
                }
            }
            Entries.Add(new Entry { Level = level, Value = value });
        }
    }
}
