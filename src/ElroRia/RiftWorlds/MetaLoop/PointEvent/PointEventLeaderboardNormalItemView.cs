/*
 * Normal leaderboard row that writes the rank inside a white rich-text color tag, for example
 * <color=#FFFFFF>12</color>.
 */
using ElroRia.RiftWorlds.MetaLoop.Common.Leaderboards;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventLeaderboardNormalItemView : PointEventLeaderboardItemView
    {
		protected override void setPlayerRank(ILeaderboardItem rank)
		{
			this.playerRank.SetLabel("<color=#FFFFFF>" + rank.Rank.ToString() + "</color>");
		}
	}
}
