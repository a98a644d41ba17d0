/*
 * Base row for point event leaderboards. It extends the shared leaderboard row by hiding the
 * league image and showing the score as points.
 */
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.RiftWorlds.MetaLoop.Common.Leaderboards;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventLeaderboardItemView : LeaderboardItemView
    {
		private Image leagueImage;

		protected override void Awake()
		{
			base.Awake();
			leagueImage = this.GetUIComponent<Image>("LeagueImage");
		}

		public override void UpdateView(ILeaderboardItem rank)
		{
			base.UpdateView(rank);

			// The league image is hidden on every update, after the base row has filled its
			// fields.
			leagueImage.gameObject.SetActive(false);
			// The label is set from a text key, with the amount passed as the argument.
			playerScore.SetLabel("pointevent_points", rank.Amount.ToString());
		}
	}
}
