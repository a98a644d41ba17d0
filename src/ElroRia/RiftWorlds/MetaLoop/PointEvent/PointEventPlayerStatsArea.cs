/*
 * Shows the player's point total from a leaderboard entry in PointsLabel.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventPlayerStatsArea : BaseUI
    {
        private BaseLabel pointsLabel;

        protected override void Awake()
        {
            base.Awake();
            pointsLabel = this.GetUIComponent<BaseLabel>("PointsLabel");
        }

        /// <summary>
        /// The Amount is shown with default integer formatting and no text key, so 1250 shows as
        /// "1250".
        /// </summary>
        public void UpdateView(ILeaderboardItem rank)
        {
            pointsLabel.SetLabel(rank.Amount.ToString());
        }
    }
}
