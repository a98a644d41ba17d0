/*
 * Bronze leaderboard row that writes the rank number inside a bronze rich-text color tag, for
 * example <color=#cd7f32>3</color>.
 */
using ElroRia.RiftWorlds.MetaLoop.Common.Leaderboards;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventLeaderboardBronzeItemView : PointEventLeaderboardItemView
    {
		protected override void setPlayerRank(ILeaderboardItem rank)
		{
			this.playerRank.SetLabel("<color=#cd7f32>" + rank.Rank + "</color>");
		}
	}
}
