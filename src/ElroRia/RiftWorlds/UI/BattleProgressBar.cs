namespace ElroRia.RiftWorlds.UI
{
    /// <summary>
    /// The health bar of a team in battle. Before the fight it also shows a startup label, its
    /// child "BgBar/StartupLabel", with the raw values.
    /// </summary>
    public class BattleProgressBar : BaseProgressBar
    {
        private BaseLabel startupLabel;

        protected override void SetupProgressBar()
        {
            base.SetupProgressBar();
            startupLabel = GetUIComponent<BaseLabel>("BgBar/StartupLabel");
        }

        /// <summary>
        /// Shows the startup label with the text.
        /// </summary>
        public void SetStartupLabel(string text)
        {
            startupLabel.SetLabel(text);
            SetStartupLabelVisible(true);
        }

        public void SetStartupLabelVisible(bool visible)
        {
            startupLabel.SetVisible(visible);
        }
    }
}
