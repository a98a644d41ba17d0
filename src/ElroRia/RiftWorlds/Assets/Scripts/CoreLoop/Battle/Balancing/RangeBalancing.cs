/*
 * Holds one flat range from the lowercase "range" cell, checked by a number validator and not
 * varied by level.
 */
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class RangeBalancing : ReactBalancingSO
	{
		[SpreadsheetCell("range"), NumberValidator(0.1f)]
		public float Range;
	}
}
