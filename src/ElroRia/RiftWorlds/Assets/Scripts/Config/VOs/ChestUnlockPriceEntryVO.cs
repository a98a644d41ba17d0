/*
 * Serializable row that pairs a duration percentage with a price percentage, both floats tagged
 * with their keys.
 */
using System;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config.VOs
{
    [Serializable]
    public class ChestUnlockPriceEntryVO
    {
        [SpreadsheetCell("durationPercentage")]
        public float DurationPercentage;
        
        [SpreadsheetCell("pricePercentage")]
        public float PricePercentage;
    }
}
