/*
 * Balancing data for a buff amount: SetLevel looks up the given level's value in the
 * spreadsheet-filled range and stores it in BuffAmount, which is not serialized and stays 0 until
 * then.
 */
using System;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class BuffBalancing : ReactBalancingSO
	{
		[NonSerialized]
		public float BuffAmount;

		[SerializeField]
		[SpreadsheetCell("BuffAmount", true, "Entries")]
		private LevelRangeVO buffAmount = new LevelRangeVO();


		public override void SetLevel(int level)
		{
			BuffAmount = buffAmount.GetValue(level);
		}
	}
}
