/*
 * Balancing data for a cone: angle and length come from spreadsheet cells, validated with
 * arguments 1 and 360 for the angle and 0.1 for the length.
 */
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class ConeBalancing : ReactBalancingSO
	{
		[NumberValidator(1f, 360f)]
		[SpreadsheetCell("ConeAngle")]
		public float Angle;

		[NumberValidator(0.1f)]
		[SpreadsheetCell("ConeLength")]
		public float Length;
	}
}
