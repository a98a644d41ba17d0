/*
 * Holds one flat projectile speed from the spreadsheet, checked by a number validator and not
 * varied by level.
 */
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class ProjectileBalancing : ReactBalancingSO
	{
		[SpreadsheetCell, NumberValidator(0.1f)]
		public float ProjectileSpeed;
	}
}
