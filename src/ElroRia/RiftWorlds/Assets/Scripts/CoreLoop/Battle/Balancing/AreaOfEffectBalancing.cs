/*
 * Balancing data for an area size: SetLevel reads the given level's value from the
 * spreadsheet-filled range into Size, which is not serialized and stays 0 until SetLevel runs.
 */
using System;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class AreaOfEffectBalancing : ReactBalancingSO
	{
		[NonSerialized]
		public float Size;

		[SerializeField]
		[SpreadsheetCell("AreaSize", true, "Entries")]
		private LevelRangeVO size = new LevelRangeVO();


		public override void SetLevel(int level)
		{
			Size = size.GetValue(level);
		}
	}
}
