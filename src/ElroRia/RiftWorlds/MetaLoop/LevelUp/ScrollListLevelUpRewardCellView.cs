namespace ElroRia.RiftWorlds.MetaLoop.LevelUp
{
    using ElroRia.RiftWorlds.MetaLoop.TeamSelection;

    /// <summary>
    /// Reward List Cell View for level up
    /// </summary>
    public class ScrollListLevelUpRewardCellView : ScrollListRewardCellView
    {
        /// <summary>
        /// Updates the label.
        /// </summary>
        /// <param name="moveLabelDown">If set to <c>true</c> move label down.</param>
        public override void UpdateLabelPosition(bool moveLabelDown)
        {
            // no labels needed in this view
        }
    }
}
