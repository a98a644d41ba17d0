/*
 * Overrides the shared item view's rank rendering so the rank number is wrapped in its own fixed
 * rich-text color tag.
 */
namespace ElroRia.RiftWorlds.Assets
{
    public class PvPLeaderboardGoldItemView : PvPLeaderboardItemView 
    { 
        #region Protected Methods

        protected override void setPlayerRank(RiftWorldsClient.PvP.VOs.ILeaderboardItem rank)
        {
            playerRank.SetLabel($"<color=#FFD75F>{rank.Rank.ToString()}</color>");
        }
        #endregion
    }
}
