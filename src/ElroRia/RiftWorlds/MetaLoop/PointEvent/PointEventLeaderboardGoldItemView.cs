/*
 * Gold leaderboard row that writes the rank inside a gold rich-text color tag, so rank 1 becomes
 * <color=#FFD75F>1</color>.
 */
using ElroRia.RiftWorlds.MetaLoop.Common.Leaderboards;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventLeaderboardGoldItemView : PointEventLeaderboardItemView
    {
		protected override void setPlayerRank(ILeaderboardItem rank)
		{
			this.playerRank.SetLabel("<color=#FFD75F>" + rank.Rank.ToString() + "</color>");
		}
	}
}
