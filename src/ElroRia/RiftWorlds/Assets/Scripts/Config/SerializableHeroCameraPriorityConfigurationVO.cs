/*
 * Serializable record that gives one hero id its array of camera priority entries; both fields are
 * tagged with keys.
 */
using System;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    [Serializable]
    public class SerializableHeroCameraPriorityConfigurationVO
    {
        [SpreadsheetCell("heroId")]
        public int HeroId;
        
        [SpreadsheetCell("entries")]
        public HeroCameraPriorityEntryVO[] Entries;
    }
}
