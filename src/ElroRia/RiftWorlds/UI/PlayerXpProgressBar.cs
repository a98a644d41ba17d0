/*
 * Fills the bar from the player's progress percentage. It labels the bar with current and required
 * XP, or with a max-level text id once the level cap is reached.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.VOs;

namespace ElroRia.RiftWorlds.UI
{
	/// <summary>
	/// Represents an XP bar which shows the player's progress towards the next level
	/// </summary>
	public class PlayerXpProgressBar : BaseProgressBar
	{
		public void UpdatePlayer(PlayerVO player)
		{
			PlayerProgressionConfigurationService playerProgressionConfigurationService = ServiceRegistry
				.Get<PlayerProgressionConfigurationService>();
			this.Progress = playerProgressionConfigurationService.GetPlayerProgressPercentage(player);

			
			if (playerProgressionConfigurationService.MaxPlayerLevelReached((player.Level)))
			{
				this.SetLabel("xpgain_label_maxlevel");
			}
			else
			{
				// Example: 350 XP with 1000 needed for the next level gives the label "350 /
				// 1000".
				int xpForNextLevel = playerProgressionConfigurationService.GetRequiredXpForNextLevel(player.Level);
				this.SetLabel(player.Xp.ToString() + " / " + xpForNextLevel.ToString());
			}
		}
	}
}
