/*
 * Balancing data for a capsule: width and length each come from their own spreadsheet cell and
 * each carries a NumberValidator with 0.1.
 */
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class CapsuleBalancing : ReactBalancingSO
	{
		[NumberValidator(0.1f)]
		[SpreadsheetCell("CapsuleWidth")]
		public float CapsuleWidth;

		[NumberValidator(0.1f)]
		[SpreadsheetCell("CapsuleLength")]
		public float CapsuleLength;
	}
}
