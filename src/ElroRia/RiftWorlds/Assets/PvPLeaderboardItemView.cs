/*
 * Extends the shared leaderboard row with a league icon and a points score. UpdateView casts the
 * item to PvPRankVO, hides the icon when the league is _NULL, and fills the score label with
 * "pvp_points" and the amount.
 */
#region Using Directives

using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.MetaLoop.Common.Leaderboards;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using UnityEngine.UI;

#endregion

namespace ElroRia.RiftWorlds.Assets
{
    public class PvPLeaderboardItemView : LeaderboardItemView
    {
        private Image leagueImage;

        #region Private Methods

        // Called before Start
        protected override void Awake()
        {
            base.Awake();
            leagueImage = GetUIComponent<Image>("LeagueImage");
        }
        #endregion

        #region Public Methods

        public override void UpdateView(ILeaderboardItem rank)
        {
            base.UpdateView(rank);

            // Passing an item that is not a PvPRankVO makes this cast throw an
            // InvalidCastException.
            var league = ((PvPRankVO)rank).League;
            var show = league != Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle.PvPLeagues._NULL;

            leagueImage.gameObject.SetActive(show);
            // The sprite is assigned even when the icon is hidden.
            leagueImage.sprite = AssetsDatabase.PvPLeaguesIconProvider.GetAsset(league);
            playerScore.SetLabel("pvp_points", rank.Amount.ToString());
        }
        #endregion
    }
}
