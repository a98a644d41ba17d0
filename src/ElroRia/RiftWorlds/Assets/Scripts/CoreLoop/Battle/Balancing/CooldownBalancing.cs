/*
 * Balancing data for a cooldown: SetLevel looks up the given level's value in the
 * spreadsheet-filled range and stores it in Cooldown, which is not serialized and stays 0 until
 * then.
 */
using System;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class CooldownBalancing : ReactBalancingSO
	{
		[NonSerialized]
		public float Cooldown;

		[SerializeField]
		[SpreadsheetCell("cooldown", true, "Entries")]
		private LevelRangeVO cooldown = new LevelRangeVO();


		public override void SetLevel(int level)
		{
			this.Cooldown = this.cooldown.GetValue(level);
		}
	}
}
