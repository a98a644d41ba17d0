/*
 * Silver leaderboard row that writes the rank inside a silver rich-text color tag, for example
 * <color=#d4d4c6>2</color>.
 */
using ElroRia.RiftWorlds.MetaLoop.Common.Leaderboards;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventLeaderboardSilverItemView : PointEventLeaderboardItemView
    {
		protected override void setPlayerRank(ILeaderboardItem rank)
		{
			this.playerRank.SetLabel("<color=#d4d4c6>" + rank.Rank.ToString() + "</color>");
		}
	}
}
