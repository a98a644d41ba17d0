/*
 * Overrides the shared item view's rank rendering so the rank number is wrapped in its own fixed
 * rich-text color tag.
 */
namespace ElroRia.RiftWorlds.Assets
{
    public class PvPLeaderboardSilverItemView : PvPLeaderboardItemView 
    { 
        #region Protected Methods

        protected override void setPlayerRank(RiftWorldsClient.PvP.VOs.ILeaderboardItem rank)
        {
            playerRank.SetLabel($"<color=#d4d4c6>{rank.Rank.ToString()}</color>");
        }
        #endregion
    }
}
