/*
 * Holds one flat interval from the Interval cell, checked by a number validator; it has no
 * per-level table and no SetLevel override.
 */
using UnityEngine;

using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class IntervalBalancing : ReactBalancingSO
	{
		[SpreadsheetCell("Interval", true, "Entries"), SerializeField, NumberValidator(0.01f)]
		public float Interval;
	}
}
