/*
 * Shows the new PvP points together with a signed change from the old rating, passed as arguments
 * to the "resultscreen_pvppoints" label key.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Components
{
    public class PvPBottomBarBattleResultComponent : BaseUI, IBattleResultComponent
    {
        private BaseLabel scoreLabel;

        protected override void Awake()
        {
            base.Awake();
            scoreLabel = this.GetUIComponent<BaseLabel>("ScoreLabel");
        }

        public void Configure(ResultScreenContext context)
        {
            // The `as` cast yields null for a non-PvP context, so this component needs a PvP
            // context.
            ShowRankChangeInformation(context as PvPResultScreenContext);
        }

        private void ShowRankChangeInformation(PvPResultScreenContext context)
        {
            int oldRating = context.OldRank.Amount;
            // A negative old rating counts as 0, so an old value of -5 and a new value of 20 show
            // "+ 20".
            if (oldRating < 0)
            {
                oldRating = 0;
            }

            int scoreDiff = context.NewRank.Amount - oldRating;
            string changeIndicator = string.Empty;
            if (scoreDiff > 0)
            {
                changeIndicator = "+ " + scoreDiff;
            }
            else if (scoreDiff < 0)
            {
                // The sign and the magnitude are written separately. Going from 100 to 80 gives
                // -20 and shows "- 20". An unchanged score leaves the indicator empty.
                changeIndicator = "- " + scoreDiff * -1;
            }

            scoreLabel.SetLabel("resultscreen_pvppoints", context.NewRank.Amount, changeIndicator);
        }
    }
}
