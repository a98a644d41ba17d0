/*
 * Controls the drop-phase screen, where heroes are placed before a battle starts. It connects the
 * play, options and autodrop buttons and the hero placement controller. On Open it refreshes the
 * map, switches to the drop camera and dispatches PrepareForWaveSignal, which the wave display
 * listens for. The play button is shown only while BattleService.CanStartBattle is true, and it is
 * checked again on open and on every spawn or removal signal. Pressing play fades the audio, fires
 * the battle-start signals and opens the battle scene dialog.
 */
namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase
{
    using ElroRia.RiftWorlds.Communication;
    using ElroRia.RiftWorlds.Communication.Helpers;
    using ElroRia.RiftWorlds.Communication.Manage;
    using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
    using ElroRia.RiftWorlds.RiftWorldsClient;
    using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
    using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Grid;
    using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.HeroDrop;
    using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
    using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Waves;
    using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
    using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
    using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
    using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
    using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
    using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
    using ElroRia.RiftWorlds.UI;
    using UnityEngine;
    using UnityEngine.UI;
    using ElroRia.RiftWorlds.Audio;
    using ElroRia.RiftWorlds.Audio.Managers;
    using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;
    
    public class DropPhaseDialog : BattlePhaseDialogBase
    {
        private BaseButton playButton;

        private BaseButton optionsButton;

        private BaseButton autodropButton;

        private BattleFieldHeroPlacementController placementController;

        /// <summary>
        /// Grey tint applied to the autodrop button when there is no saved grid.
        /// </summary>
        private readonly Color disabledColor = new Color(.4f,.4f,.4f);

        public DropPhaseDialog()
            : base()
        {
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();

            // Each control is looked up by its child path under UICanvas; the register and open
            // methods then use these fields.
            this.playButton = this.GetUIComponent<BaseButton>("UICanvas/PlayButton");
            this.optionsButton = this.GetUIComponent<BaseButton>("UICanvas/OptionsButton");
            this.autodropButton = this.GetUIComponent<BaseButton>("UICanvas/AutodropButton");
            this.placementController = this.GetUIComponent<BattleFieldHeroPlacementController>("UICanvas/PlacementController");
        }

        protected override void RegisterCore()
        {
            base.RegisterCore();
            // Spawn and removal signals are handled here only to refresh the play button's
            // visibility.
            SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().AddListener(this.OnHeroesSpawned);
            SignalRegistry<HeroIdVO>.Get<HeroRemovedSignal>().AddListener(this.OnHeroesRemoved);
        }

        protected override void UnRegisterCore()
        {
            base.UnRegisterCore();
            SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().RemoveListener(this.OnHeroesSpawned);
            SignalRegistry<HeroIdVO>.Get<HeroRemovedSignal>().RemoveListener(this.OnHeroesRemoved);
        }

        protected override void RegisterView()
        {
            base.RegisterView();
            this.placementController.Register();

            this.playButton.AddPressedListener(this.OnPlayPressed);
            this.optionsButton.AddPressedListener(this.OnOptionsPressed);
            this.autodropButton.AddPressedListener(this.OnAutodropPressed);
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();
            this.placementController.UnRegister();

            // This clears every pressed listener on the button, not only the ones added in
            // RegisterView.
            this.playButton.RemoveAllPressedListeners();
            this.optionsButton.RemoveAllPressedListeners();
            this.autodropButton.RemoveAllPressedListeners();
        }

        public override void Open()
        {
            base.Open();

            this.battleUIMediator.UpdateMap();

            this.battleUIMediator.ActivateDropCamera();

            // DropPhaseWaveDisplay listens for this signal and shows the wave indicator.
            SignalRegistry.Get<PrepareForWaveSignal>().Dispatch();

            this.placementController.Initialize();
            this.SetUserInteractionEnabled(true);

            // Sets the play button's first visibility; after that, the spawn and removal signals
            // keep it current.
            this.UpdatePlayButton();

            this.UpdateAutoDropButton();
        }

        private void UpdateAutoDropButton()
        {
            // Only the color changes; the button keeps its listener and can still be pressed when
            // greyed out.
            this.autodropButton.GetComponent<Image>().color = ServiceRegistry.Get<GridPersistenceService>().HasSavedData() ? Color.white : disabledColor;
        }

        private void OnHeroesSpawned(InternalList<SpawnZoneVO> obj)
        {
            this.UpdatePlayButton();
        }

        private void OnHeroesRemoved(HeroIdVO obj)
        {
            this.UpdatePlayButton();
        }

        private void UpdatePlayButton()
        {
            // Returns early if the button has not been looked up yet.
            if (this.playButton == null)
            {
                return;
            }

            // Same effect as SetActive(CanStartBattle).
            if (ServiceRegistry.Get<BattleService>().CanStartBattle)
            {
                this.playButton.gameObject.SetActive(true);
            }
            else
            {
                this.playButton.gameObject.SetActive(false);
            }
        }

        private void OnPlayPressed()
        {
            BattleAudioManager.Instance.FadeAll();
            BattleTriggerHelper.GlobalStartTrigger("CONST_AllPersistantEffects");

            // Clears the selection, reports a successful battle start, and then opens the battle
            // scene with TransitionContext(false).
            SignalRegistry.Get<SelectionResetSignal>().Dispatch();

            SignalRegistry.Get<BattleStartSuccessSignal>().Dispatch();
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>()
                .Dispatch(DialogNames.BattleScene, new TransitionContext(false));

            UIAudioManager.Instance.PlaySound(UISounds.BattleStart);
        }

        private void OnAutodropPressed()
        {
            // Asks for the saved grid to be loaded; this dialog does nothing more with it.
            SignalRegistry.Get<LoadSavedGridSignal>().Dispatch();
        }

        private void OnOptionsPressed()
        {
            // Opens the battle menu popup with no transition context.
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>()
                .Dispatch(PopupNames.BattleMenuDialog, null);
        }
    }
}
