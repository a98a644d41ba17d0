/*
 * Player panel for PvP showing a name, a leader image and an HP gauge. Setup fills the component
 * fields and must run before any setter, because they are null until then.
 */
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.UI;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.UI.FightPhase
{
    public class PvPPlayerComponent : BaseUI
    {
        private BaseLabel nameText;
        private Image leaderImage;
        private BaseProgressBar hpGauge;

        public PvPPlayerComponent()
        {
        }

        public void Setup()
        {
            nameText = GetUIComponent<BaseLabel>("NameText");
            leaderImage = GetUIComponent<Image>("LeaderImage");
            hpGauge = GetUIComponent<BaseProgressBar>("HealthBar");
        }

        public void SetPlayerName(string name)
        {
            nameText.SetLabel(name);
        }

        public void SetPlayerLeaderImage(int heroConfigId)
        {
            // The sprite is looked up by hero configuration id through the hero icon provider.
            leaderImage.sprite = HeroIconProvider.GetAsset(heroConfigId);
        }

        public void SetHp(int currentValue, int totalValue)
        {
            // The cast makes this a fractional division. For example, 30 of 120 gives 0.25 and the
            // label "30/120". A totalValue of zero does not throw, because float division gives
            // infinity or NaN.
            hpGauge.Progress = (float)currentValue / totalValue;
            hpGauge.SetLabel(string.Format("{0}/{1}", currentValue, totalValue));
        }
    }
}
