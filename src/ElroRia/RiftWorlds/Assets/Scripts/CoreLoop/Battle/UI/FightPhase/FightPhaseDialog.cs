/*
 * Drives the battle HUD: a hero bar with one button per living team-one hero that has an ultimate
 * skill, tap-and-hold skill tooltips on those buttons, and camera, options, autoplay and
 * double-speed buttons. The base class hooks split the work. SetupDialog looks up child components
 * and builds the tooltip group. The Register and UnRegister pairs add and remove signal and button
 * listeners. The two Initialize methods sync button states from models and fill the hero bar.
 * Ultimate-skill signals hide and restore the controls, while a new wave or the battle's end
 * empties the bar. The canShowSkillBar flag, set while filling, decides whether restoring the
 * controls also brings the bar back.
 */
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.UI;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using UnityEngine;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Controller;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Cheats;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using UnityEngine.UI;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals.Cheats;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.FightPhase
{
    public class FightPhaseDialog : BattlePhaseDialogBase
    {
        /// <summary>
        /// Keyed by skill configuration; its elements are rebuilt from the hero bar's children
        /// every time FillHeroBar runs and are emptied by ClearSkillBar.
        /// </summary>
        private TapAndHoldTooltipGroup<SkillConfigurationVO> skillTooltips;
        private FightHeroButtonController fightHeroButtonController;
        private BaseToggleButton cameraButton;
        private BaseButton optionsButton;
        private BaseToggleButton autoplayButton;
        private BaseToggleButton twoTimesButton;

        private RectTransform heroBarScrollRect;
        /// <summary>
        /// Resolves the same child as heroBarBackground, once as a RectTransform and once as an
        /// Image; ShowSkillBar toggles it through this field, the other methods through
        /// heroBarBackground.
        /// </summary>
        private RectTransform heroBarBG;
        /// <summary>
        /// Set only in FillHeroBar from whether team one has ultimate skills;
        /// SetBattleControlsVisibility uses it so restoring the controls never shows a skill bar
        /// that was hidden from the start.
        /// </summary>
        private bool canShowSkillBar;

        private Image heroBarBackground;

        public FightPhaseDialog()
        {
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();
            // These path strings must match the child names in the dialog's hierarchy, or the
            // lookups cannot find their components.
            fightHeroButtonController = GetUIComponent<FightHeroButtonController>("UICanvas/HeroBarScrollView/Viewport/Content");
            heroBarBackground = GetUIComponent<Image>("UICanvas/HeroBarScrollView/HeroBarBkgImage");
            heroBarScrollRect = GetUIComponent<RectTransform>("UICanvas/HeroBarScrollView");
            heroBarBG = GetUIComponent<RectTransform>("UICanvas/HeroBarScrollView/HeroBarBkgImage");
            cameraButton = GetUIComponent<BaseToggleButton>("UICanvas/CameraButton");
            optionsButton = GetUIComponent<BaseButton>("UICanvas/OptionsButton");
            autoplayButton = GetUIComponent<BaseToggleButton>("UICanvas/AutoplayButton");
            twoTimesButton = GetUIComponent<BaseToggleButton>("UICanvas/SpeedX2Button");

            // Tooltips are built from the skill tooltip prefab and placed above the button being
            // held.
            TooltipConfigVO tooltipConfigVO = new TooltipConfigVO()
            {
                PrefabPath = "Prefabs/Tooltips/SkillTooltip",
                PositionRule = TooltipPositionRules.RelativeToElement,
                AnchoredLocation = TooltipLocations.Above
            };

            skillTooltips = new TapAndHoldTooltipGroup<SkillConfigurationVO>(tooltipConfigVO, true);
        }

        protected override void RegisterCore()
        {
            // Every listener added here has a matching RemoveListener in UnRegisterCore using the
            // same method group, so the two lists must be edited together.
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillActivatedSignal>().AddListener(OnUltimateSkillActivated);
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillFinishedSignal>().AddListener(OnUltimateSkillFinished);
            SignalRegistry.Get<StartNextWaveSignal>().AddListener(OnStartNextWave);
            SignalRegistry<Teams>.Get<BattleEndSignal>().AddListener(OnBattleEnds);

            SignalRegistry<bool>.Get<HideFightPhaseUICheatSignal>().AddListener(OnHideFightPhaseUICheat);
        }

        protected override void RegisterView()
        {
            this.cameraButton.AddPressedListener(OnPressedCamera);
            this.autoplayButton.AddPressedListener(OnPressedAutoplay);
            this.optionsButton.AddPressedListener(OnPressedOptions);
            this.twoTimesButton.AddPressedListener(OnPressedTwoTimes);
            skillTooltips.Register();
            fightHeroButtonController.Register();
        }

        protected override void UnRegisterCore()
        {
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillActivatedSignal>().RemoveListener(OnUltimateSkillActivated);
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillFinishedSignal>().RemoveListener(OnUltimateSkillFinished);
            SignalRegistry.Get<StartNextWaveSignal>().RemoveListener(OnStartNextWave);
            SignalRegistry<Teams>.Get<BattleEndSignal>().RemoveListener(OnBattleEnds);

            SignalRegistry<bool>.Get<HideFightPhaseUICheatSignal>().RemoveListener(OnHideFightPhaseUICheat);
        }

        protected override void UnRegisterView()
        {
            this.cameraButton.RemoveAllPressedListeners();
            this.autoplayButton.RemoveAllPressedListeners();
            this.optionsButton.RemoveAllPressedListeners();
            this.twoTimesButton.RemoveAllPressedListeners();

            skillTooltips.UnRegister();
            fightHeroButtonController.UnRegister();
        }

        protected override void InitializeViewFromCore()
        {
            // Applying the cheat here as well as through its signal means a dialog opened after
            // the cheat was switched on still starts with its canvas hidden.
            BattleCheatModel cheatModel = ModelRegistry.Get<BattleCheatModel>();
            if (cheatModel.HideFightPhaseUI)
            {
                OnHideFightPhaseUICheat(true);
            }
            // The camera button reads as on when the active camera mode is GLOBAL.
            this.cameraButton.SetState(ModelRegistry.Get<CameraModel>().ActiveMode == CameraMode.GLOBAL);
            this.twoTimesButton.SetState(ServiceRegistry.Get<BattleTimeService>().IsFastMode());
            
            // Autoplay mirrors BattleModel.AutomaticUltimateSkills rather than keeping its own
            // state.
            RefreshAutoplayState();
        }

        protected override void InitializeView()
        {
            FillHeroBar();
        }


        public override void Close()
        {
            // The tooltip group is disposed before the base close runs.
            this.skillTooltips.Dispose();
            base.Close();
        }

        private void FillHeroBar()
        {
            HeroSpawnService heroSpawnService = ServiceRegistry.Get<HeroSpawnService>();
            // Only team one's heroes get buttons.
            var heroes = heroSpawnService.GetSpawnedHeroes<IBattleHeroEntity>(Teams.TEAM_1);
            // Stored so later visibility changes can reuse it without asking the spawn service
            // again.
            canShowSkillBar = heroSpawnService.TeamHaveUltimateSkills();

            ShowSkillBar(canShowSkillBar);

            // A hero gets a button only if it has an ultimate skill and is alive, so dead heroes
            // and heroes without an ultimate are left out of the bar.
            for (int i = 0; i < heroes.Count; i++)
            {
                IBattleHeroEntity battleHeroEntity = heroes[i];
                if (battleHeroEntity.SkillRepository.ContainsSkill(ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers.SkillCategory.ULTIMATE_SKILL)
                    && battleHeroEntity.IsAlive)
                {
                    var tooltipBtn = fightHeroButtonController.CreateAndRegister(battleHeroEntity.InGameId);
                    Vector2 newSkillBarWidth = Vector2.zero;
                    // The sign is flipped and then subtracted, so offsetMax.x grows by minWidth
                    // plus spacing for each button. For example, minWidth 120 and spacing 10 widen
                    // the scroll rect by 130 per hero, or 390 for three heroes.
                    newSkillBarWidth.x = (tooltipBtn.GetComponent<LayoutElement>().minWidth + fightHeroButtonController.GetComponent<HorizontalLayoutGroup>().spacing) * -1;
                    heroBarScrollRect.offsetMax -= newSkillBarWidth;
                }
            }

            // Clearing first keeps the tooltip group in step with exactly the buttons now under
            // the content transform.
            skillTooltips.ClearElements();
            skillTooltips.AddElementsInParent(fightHeroButtonController.transform);
        }


        /// <summary>
        /// Toggles the scroll view and its background together. The autoplay button follows the
        /// same flag only after the GAMEPLAY tutorial group is finished; before that it stays
        /// hidden whatever show is.
        /// </summary>
        private void ShowSkillBar(bool show)
        {
            heroBarScrollRect.gameObject.SetActive(show);
            heroBarBG.gameObject.SetActive(show);

            if (ElroRia.RiftWorlds.Communication.Manage.ModelRegistry.Get<ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Model.TutorialModel>().IsTutorialFinished(ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums.TutorialGroups.GAMEPLAY))
            {
                autoplayButton.gameObject.SetActive(show);
            }
            else
            {
                autoplayButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Called with false when an ultimate starts and true when it ends. The options button is
        /// not touched here, and autoplay changes only through ShowSkillBar.
        /// </summary>
        private void SetBattleControlsVisibility(bool visible)
        {
            fightHeroButtonController.SetVisible(visible);

            heroBarBackground.gameObject.SetActive(visible);
            cameraButton.SetVisible(visible);
            twoTimesButton.SetVisible(visible);

            // If the team had no ultimates, canShowSkillBar is false, so a true here still leaves
            // the bar and autoplay button hidden.
            ShowSkillBar(visible && canShowSkillBar);

            if (!visible)
            {
                // Open tooltips are closed when the controls hide, so none stay on screen without
                // their button.
                skillTooltips.HideTooltips(true);
            }
        }

        private void OnUltimateSkillFinished(IReactSkillEntity skill)
        {
            SetBattleControlsVisibility(true);
        }

        private void OnUltimateSkillActivated(IReactSkillEntity skill)
        {
            SetBattleControlsVisibility(false);
        }

        private void RefreshAutoplayState()
        {
            autoplayButton.SetState(ElroRia.RiftWorlds.Communication.Manage.ModelRegistry.Get<ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.BattleModel>().AutomaticUltimateSkills);
        }

        /// <summary>
        /// In battle the next camera mode goes out as a toggle signal and this method does not
        /// touch the button. Outside battle no mode change is sent, and the button is only set from
        /// the mode getNextMode returns.
        /// </summary>
        private void OnPressedCamera()
        {
            var cameraService = ServiceRegistry.Get<CameraService>();
            var toggleMode = cameraService.getNextMode();
            var battleModel = ModelRegistry.Get<BattleModel>();

            if (battleModel.IsInBattle)
            {
                SignalRegistry<CameraMode>.Get<RiftWorldsClient.Camera.Signals.ToggleCameraSignal>().Dispatch(toggleMode);
            }
            else
            {
                this.cameraButton.SetState(toggleMode != CameraMode.GLOBAL);
            }
        }

        /// <summary>
        /// Toggling happens only in battle, but the button is always re-read from BattleModel
        /// afterwards, so a press outside battle leaves it showing the unchanged model value.
        /// </summary>
        private void OnPressedAutoplay()
        {
            if (ElroRia.RiftWorlds.Communication.Manage.ModelRegistry.Get<ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.BattleModel>().IsInBattle)
            {
                ElroRia.RiftWorlds.Communication.Manage.SignalRegistry.Get<ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals.ToggleAutomaticUltimateSkillUsageSignal>().Dispatch();
            }

            RefreshAutoplayState();
        }

        private void OnPressedOptions()
        {
            if (ElroRia.RiftWorlds.Communication.Manage.ModelRegistry.Get<ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.BattleModel>().IsInBattle)
            {
                ElroRia.RiftWorlds.Communication.Manage.SignalRegistry<ElroRia.RiftWorlds.GeneralUtilities.Helpers.PopupNames, ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager.TransitionContext>.Get<ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals.OpenPopupSignal>().Dispatch(ElroRia.RiftWorlds.GeneralUtilities.Helpers.PopupNames.OptionsPopup, null);
            }
        }

        /// <summary>
        /// In battle the time scale is toggled. Outside battle the button is reset to the service's
        /// current mode, so the press has no lasting effect.
        /// </summary>
        private void OnPressedTwoTimes()
        {
            if (ElroRia.RiftWorlds.Communication.Manage.ModelRegistry.Get<ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.BattleModel>().IsInBattle)
            {
                ServiceRegistry.Get<BattleTimeService>().ToggleTimeScaleMultiplier();
            }
            else
            {
                twoTimesButton.SetState(ServiceRegistry.Get<BattleTimeService>().IsFastMode());
            }
        }
        
        private void OnStartNextWave()
        {
            ClearSkillBar();
        }

        /// <summary>
        /// Hides or shows the whole dialog canvas, not just the battle controls.
        /// </summary>
        private void OnHideFightPhaseUICheat(bool hide)
        {
            this.UICanvas.gameObject.SetActive(!hide);
        }

        private void OnBattleEnds(Teams team)
        {
            ClearSkillBar();
        }

        /// <summary>
        /// Shared by the wave-start and battle-end handlers. It removes the hero buttons and
        /// tooltip elements and hides the background image, while the scroll view's active state
        /// and width are left as they are.
        /// </summary>
        private void ClearSkillBar()
        {
            fightHeroButtonController.Clear();
            skillTooltips.ClearElements();
            heroBarBackground.gameObject.SetActive(false);
        }
    }
}
