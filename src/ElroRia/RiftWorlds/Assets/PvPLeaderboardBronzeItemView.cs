/*
 * Overrides the rank rendering so the rank number is wrapped in a fixed rich-text color tag.
 */
namespace ElroRia.RiftWorlds.Assets
{
    public class PvPLeaderboardBronzeItemView : PvPLeaderboardItemView 
    { 
        #region Protected Methods

        protected override void setPlayerRank(RiftWorldsClient.PvP.VOs.ILeaderboardItem rank)
        {
            playerRank.SetLabel($"<color=#cd7f32>{rank.Rank}</color>");
        }
        #endregion
    }
}
