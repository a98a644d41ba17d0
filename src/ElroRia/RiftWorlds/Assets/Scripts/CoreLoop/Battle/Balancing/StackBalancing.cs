/*
 * Resolves per-level maximum and starting stack counts from two spreadsheet tables and stores them
 * as integers.
 */
using UnityEngine;

using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
    public class StackBalancing : ReactBalancingSO
    {
        [NumberValidator(1f), SpreadsheetCell("MaxStacks", true, "Entries"), SerializeField]
        private LevelRangeVO maxStacks = new LevelRangeVO();

        [SpreadsheetCell("StartingStacks", true, "Entries"), SerializeField]
        private LevelRangeVO startingStacks = new LevelRangeVO();

        [System.NonSerialized]
        public int MaxStacks;

        [System.NonSerialized]
        public int StartingStacks;

        /// <summary>
        /// The casts truncate toward zero: a table value of 2.9 becomes 2 and -1.5 becomes -1. The
        /// two counts are resolved independently, with no check between them.
        /// </summary>
        public override void SetLevel(int level)
        {
            StartingStacks = (int)startingStacks.GetValue(level);
            MaxStacks = (int)maxStacks.GetValue(level);
        }
    }
}
