/*
 * Shows the upgrade panel for the hero being upgraded: a power-up block and an evolution block,
 * each with a cost button, and a max-level label. UpdateData reads the progression model and does
 * nothing while HeroToUpgrade is -1; otherwise it asks HeroProgressionService which blocks apply.
 * A block that applies shows its current data, and shows its forecast and cost only when the step
 * can be done now; otherwise its button is hidden. Both buttons dispatch the same
 * PerformHeroUpgradeSignal, so its listeners decide which upgrade runs.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Helper;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class HeroUpgradeInfoController : BaseUI
    {
        /* UI */
        private BaseLabel maxLevelLabel;
        private BaseButton powerUpButton;
        private BaseButton evolveButton;

        private EvolutionInfoController evolutionInfo;
        private BaseLabel evolutionCostLabel;

        private PowerUpInfoController powerUpInfo;
        private BaseLabel powerUpCostLabel;


        public HeroUpgradeInfoController() { }

        #region Setup
        public void Setup()
        {
            // The paths are relative to this controller; each cost label is a child of its button.
            maxLevelLabel = GetUIComponent<BaseLabel>("MaxLevel");
            powerUpButton = GetUIComponent<BaseButton>("PowerUpButton");
            evolveButton = GetUIComponent<BaseButton>("EvolveButton");
            evolutionInfo = GetUIComponent<EvolutionInfoController>("EvolutionInfoContainer");
            evolutionCostLabel = GetUIComponent<BaseLabel>("EvolveButton/EvolveAmountText");
            powerUpInfo = GetUIComponent<PowerUpInfoController>("PowerUpInfoContainer");
            powerUpCostLabel = GetUIComponent<BaseLabel>("PowerUpButton/PowerUpAmountText");
        }
        #endregion

        public void RegisterView()
        {
            // Both buttons share one handler with no arguments.
            powerUpButton.AddPressedListener(PerformUpgrade);
            evolveButton.AddPressedListener(PerformUpgrade);
        }

        public void UnRegisterView()
        {
            // Removes every listener on the buttons, not only PerformUpgrade.
            powerUpButton.RemoveAllPressedListeners();
            evolveButton.RemoveAllPressedListeners();
        }

        public void UpdateData()
        {
            HeroProgressionModel heroProgressionModel = ModelRegistry.Get<HeroProgressionModel>();

            // At -1, the panel keeps whatever it showed last.
            if (heroProgressionModel.HeroToUpgrade == -1)
            {
                return;
            }

            HeroProgressionService heroProgression = ServiceRegistry.Get<HeroProgressionService>();

            // Power-up and evolution are checked separately, so both, one or neither block can
            // show; the max-level label has its own check.
            ShowPowerUpInfo(heroProgression.CanPowerupCurrentHero());
            ShowEvolutionInfo(heroProgression.CanEvolveCurrentHero());

            maxLevelLabel.SetVisible(heroProgression.IsCurrentHeroAtMaximum());
        }

        /// <summary>
        /// With false, the block and its button are hidden. With true, the current data is shown,
        /// then the cost and forecast if the evolution can be done now; otherwise the button is
        /// hidden again and the info stays.
        /// </summary>
        void ShowEvolutionInfo(bool visible)
        {
            evolutionInfo.SetVisible(visible);
            evolveButton.SetVisible(visible);
            if (visible)
            {
                HeroProgressionService heroProgression = ServiceRegistry.Get<HeroProgressionService>();
                HeroEvolutionForecastVO forecastData = heroProgression.GetCurrentEvolutionForecast();
                evolutionInfo.SetCurrentData(forecastData);

                bool canEvolve = heroProgression.CanPerformCurrentEvolution();
                if (canEvolve)
                {
                    CostVO evolutionCostVO = heroProgression.GetCurrentEvolutionCost();
                    evolutionCostLabel.SetLabel(GameDataStringsHelper.GetCostString(evolutionCostVO));


                    // The forecast is set after the current data, and only when the evolution can
                    // be done now.
                    evolutionInfo.SetForecast(forecastData);
                }
                else
                {
                    evolveButton.SetVisible(false);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as ShowEvolutionInfo, using the power-up data, cost and button.
        /// </summary>
        void ShowPowerUpInfo(bool visible)
        {
            powerUpInfo.SetVisible(visible);
            powerUpButton.SetVisible(visible);
            if (visible)
            {
                HeroProgressionService service = ServiceRegistry.Get<HeroProgressionService>();
                HeroPowerUpForecastVO forecastData = service.GetCurrentPowerUpForecast();

                powerUpInfo.SetCurrentData(forecastData);
                bool canPowerup = service.CanPerformCurrentPowerup();

                if (canPowerup)
                {
                    CostVO CostVO = service.GetCurrentPowerupCost();

                    powerUpCostLabel.SetLabel(GameDataStringsHelper.GetCostString(CostVO));

                    powerUpInfo.SetForecast(forecastData);
                }
                else
                {
                    powerUpButton.SetVisible(false);
                }
            }
        }

        void PerformUpgrade()
        {
            // The signal carries no data; its listeners work out which upgrade runs.
            SignalRegistry.Get<PerformHeroUpgradeSignal>().Dispatch();
        }

    }
}
