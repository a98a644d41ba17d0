/*
 * Overrides the shared item view's rank rendering so the rank number is wrapped in its own fixed
 * rich-text color tag.
 */
namespace ElroRia.RiftWorlds.Assets
{
    public class PvPLeaderboardNormalItemView : PvPLeaderboardItemView 
    { 
        #region Protected Methods

        protected override void setPlayerRank(RiftWorldsClient.PvP.VOs.ILeaderboardItem rank)
        {
            playerRank.SetLabel($"<color=#FFFFFF>{rank.Rank.ToString()}</color>");
        }
        #endregion
    }
}
