/*
 * Shows one team's leader icon, name and health bar. Awake caches the child components and the
 * health bar's starting local position. SetNameVisibility uses that position to move the bar up to
 * y 0 when the name is hidden and back when it is shown. SetHealth fills the bar and picks its
 * label format from the battle phase in BattleModel.
 */
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.FightPhase
{
    public class TeamInformationPanel : BaseUI
    {
        private Image icon;
        private BaseLabel nameLabel;
        private BattleProgressBar healthBar;
        private Vector3 initialHealthbarPosition;

        public TeamInformationPanel()
        {
        }

        protected override void Awake()
        {
            base.Awake();
            icon = GetUIComponent<Image>("Icon/LeaderImage");
            nameLabel = GetUIComponent<BaseLabel>("LblName");
            healthBar = GetUIComponent<BattleProgressBar>("Healthbar");
            // Must be captured before SetNameVisibility moves the bar, because it is the only
            // record of the shown-name layout.
            initialHealthbarPosition = healthBar.transform.localPosition;
        }

        public void SetIcon(Sprite icon)
        {
            this.icon.sprite = icon;
        }

        public void SetName(string name)
        {
            nameLabel.SetLabel(name);
        }

        public void SetNameVisibility(bool isVisible)
        {
            // Returns early when the label is already in the requested state, so repeated calls do
            // not move the bar again.
            if (isVisible == nameLabel.gameObject.activeSelf)
            {
                return;
            }

            if (isVisible)
            {
                healthBar.transform.localPosition = initialHealthbarPosition;
                nameLabel.gameObject.SetActive(true);
            }
            else
            {
                // Only y changes; x and z keep their starting values.
                healthBar.transform.localPosition = new Vector3(initialHealthbarPosition.x, 0, initialHealthbarPosition.z);
                nameLabel.gameObject.SetActive(false);
            }
        }

        public void SetHealth(float currentHealth, float totalHealth)
        {
            float progress = 0;
            // A total of zero or less leaves progress at 0 instead of dividing by it. For example,
            // 750 of 1000 gives 0.75, shown as a whole-number percentage.
            if (totalHealth > 0)
            {
                progress = currentHealth / totalHealth;
            }
            healthBar.Progress = progress;

            // During DEPLOY the percentage always reads 100% and the startup label shows raw
            // values such as 800/1000. In any other phase the startup label is hidden and the
            // percentage follows progress.
            if (ModelRegistry.Get<BattleModel>().Phase == BattlePhases.DEPLOY)
            {
                healthBar.SetLabel(global::Core.Localization.Localize.Percentage(1.0, 0));
                healthBar.SetStartupLabel(string.Format("{0}/{1}", currentHealth, totalHealth));
            }
            else
            {
                healthBar.SetStartupLabelVisible(false);
                healthBar.SetLabel(global::Core.Localization.Localize.Percentage(progress, 0));
            }
        }
    }
}
