/*
 * Shows a level number with an optional max-level marker. Both labels are found by child name in
 * Awake, so SetLevel must not run before Awake.
 */
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.UI.DropPhase
{
    public class HeroButtonLevelContainer : BaseUI
    {
        private BaseLabel levelText;
        private BaseLabel maxLevelText;

        protected override void Awake()
        {
            base.Awake();
            levelText = GetUIComponent<BaseLabel>("LevelText");
            maxLevelText = GetUIComponent<BaseLabel>("MaxLevelText");
        }

        public void SetLevel(int level, bool isMax)
        {
            levelText.SetLabel(level.ToString());
            // The number is always written, and the max label is only toggled on or off beside it.
            maxLevelText.SetVisible(isMax);
        }
    }
}
