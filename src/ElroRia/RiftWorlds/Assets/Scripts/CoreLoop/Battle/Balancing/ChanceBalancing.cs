/*
 * Balancing data for a chance: SetLevel reads the given level's value from the spreadsheet-filled
 * range into Chance, which is not serialized and stays 0 until SetLevel runs.
 */
using System;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class ChanceBalancing : ReactBalancingSO
	{
		[NonSerialized]
		public float Chance;

		[SerializeField]
		[SpreadsheetCell("Chance", true, "Entries")]
		private LevelRangeVO chance = new LevelRangeVO();


		public override void SetLevel(int level)
		{
			Chance = chance.GetValue(level);
		}
	}
}
