/*
 * Runs the hero-summoning screen. The player picks a ticket from a scrolling list and presses
 * summon, and the dialog then presents the hero that the success signal delivers before returning
 * to the list. Pressing summon locks input and dispatches a redeem signal. OnHeroGachaSuccess
 * stores the hero, slides the ticket panel away and moves the camera; when that tween ends, an
 * anticipation coroutine and then a finalization coroutine run, and the quick button can skip
 * straight to finalization. The summonedHero field decides which layout ShowGachaStateVisuals
 * shows, and Continue clears it. Effects are child objects switched on by name under five
 * container roots, and per-rarity sounds and icons come from GachaEffectContainer components keyed
 * by rarity.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using EnhancedUI.EnhancedScroller;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Services;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.MetaLoop.Gacha;
using ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Helper;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Gacha;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using UnityEngine.UI;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using DG.Tweening;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.GeneralUtilities;
using UnityEngine.EventSystems;
using System.Collections;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Context;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.UI.Dialogs
{
    /// <summary>
    /// Is responsible for showing the dialog that allows users to summon new heroes
    /// </summary>
    public class GachaDialog : BaseDialog
    {
        /// <summary>
        /// Length in seconds of every camera, panel and shake tween in this dialog.
        /// </summary>
        private const float duration = 0.5f;
        /// <summary>
        /// Seconds the anticipation stage waits before the finalization stage begins, unless the
        /// quick button cuts it short.
        /// </summary>
        private const float anticipationDuration = 2f;
        /// <summary>
        /// Seconds the explosion effect stays visible before the camera returns to its original
        /// pose.
        /// </summary>
        private const float explosionDuration = 1f;
        /// <summary>
        /// Degrees of hero rotation for a drag across the full screen width, as used in
        /// OnRotateHero.
        /// </summary>
        private const float rotationScaleCoeff = 500f;
        /// <summary>
        /// Config id of the ticket last spent on a summon. The value -1 means none yet, so
        /// SelectTicketWithConfigId falls back to the first ticket in the list.
        /// </summary>
        private int lastUsedTicketConfigId = -1;
        private IHeroGameObjectFactory heroFactory;
        private BaseButton summoningButton;
        private BaseButton continueButton;
        private BaseButton buyTicketsButton;
        private BaseButton quickButton;
        private BaseLabel summoningButtonLabel;
        private Transform maxHeightGuide;
        private GachaItemListController gachaItemListController;
        private GameObject noTicketsAvailableContainer;
        private List<TicketVO> tickets;
        private TicketVO selectedTicket;
        private Camera environmentCamera;
        private RectTransform ticketsComponent;
        /// <summary>
        /// Set to the camera's local pose in SetupDialog. MoveCameraHome tweens back to it after
        /// the summon zoom.
        /// </summary>
        private Vector3 origEnvironmentCameraPosition = Vector3.zero;
        private Vector3 origEnvironmentCameraEulerRotation = Vector3.zero;
        /// <summary>
        /// Anchored position of the ticket panel, captured in SetupDialog so that OnContinuePressed
        /// can slide the panel back after OnHeroGachaSuccess has moved it off screen.
        /// </summary>
        private Vector2 origTicketsContainerPosition = Vector2.zero;
        /// <summary>
        /// Hero returned by the last successful redeem. A non-null value means the presentation is
        /// in progress, and ShowGachaStateVisuals branches on it.
        /// </summary>
        private HeroVO summonedHero;
        private GameObject presentationContainer;
        private BaseLabel heroName;
        private Image[] starsImages;
        /// <summary>
        /// Hero model currently shown in the summoning container. It is null when no model exists
        /// or when the factory failed.
        /// </summary>
        private CharacterConfigurator heroToGive;
        private Transform summoningHeroContainer;
        private RotatePanel heroRotationController;
        private GachaHeroInfoPanel heroInfoPanel;
        private GameObject idlesContainer;
        private GameObject anticipationsContainer;
        private GameObject explosionsContainer;
        private GameObject finalesContainer;
        private GameObject diappearsContainer;
        /// <summary>
        /// Holds the running anticipation coroutine. It is non-null only between its start and the
        /// start of finalization, which lets OnQuickPressed tell whether a skip is still possible.
        /// </summary>
        private Coroutine anticipationSequence;
        /// <summary>
        /// Maps each rarity to the effect container that supplies its configuration (sounds) and
        /// ticket icon. It is filled in SetupDialog.
        /// </summary>
        private Dictionary<Rarities, GachaEffectContainer> gachaEffects;

        public GachaDialog()
        {
        }

        protected override void Start()
        {
            base.Start();
            // SetHeroModel relies on this factory, so it must exist before a summon succeeds.
            heroFactory = new HeroGameObjectFactory();
        }

        protected override void ConfigureSharedComponents()
        {
            base.ConfigureSharedComponents();
            // Adds the title bar, currency bar and home button. ShowCurrencyBar shows and hides
            // all three together.
            AddSharedComponent(DialogComponentTypes.TitleBar, true);
            AddSharedComponent(DialogComponentTypes.CurrencyBar, true);
            AddSharedComponent(DialogComponentTypes.HomeButton, true);

            GetSharedComponent<TitleBar>(DialogComponentTypes.TitleBar)
                .Configure("gacha_title", TitleIcons.Gacha);

            GetSharedComponent<CurrencyBarController>(DialogComponentTypes.CurrencyBar)
                .Configure(CurrencyBars.SCShort, true);
        }

        private void ShowCurrencyBar(bool show)
        {
            // The currency bar, title bar and home button are hidden during the hero presentation
            // and shown again on the selection screen.
            if (show)
            {
                ShowSharedComponent(DialogComponentTypes.TitleBar);
                ShowSharedComponent(DialogComponentTypes.CurrencyBar);
                ShowSharedComponent(DialogComponentTypes.HomeButton);
            }
            else
            {
                HideSharedComponent(DialogComponentTypes.TitleBar);
                HideSharedComponent(DialogComponentTypes.CurrencyBar);
                HideSharedComponent(DialogComponentTypes.HomeButton);
            }
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();

            gachaItemListController = GetUIComponent<GachaItemListController>("UICanvas/GachaItems/ScrollRect/Controller");

            summoningButton = GetUIComponent<BaseButton>("UICanvas/BottomBar/SummoningButton");
            summoningButtonLabel = GetUIComponent<BaseLabel>("UICanvas/BottomBar/SummoningButton/SummoningButtonLabel");
            continueButton = GetUIComponent<BaseButton>("UICanvas/BottomBar/ContinueButton");
            noTicketsAvailableContainer = GetGameObject("UICanvas/GachaItems/NoTicketsContainer");
            buyTicketsButton = GetUIComponent<BaseButton>("UICanvas/GachaItems/NoTicketsContainer/BuyTicketsButton");
            quickButton = GetUIComponent<BaseButton>("UICanvas/QuickButton");
            ticketsComponent = GetUIComponent<RectTransform>("UICanvas/GachaItems");
            // The panel's starting position is recorded here because OnHeroGachaSuccess moves the
            // panel off screen.
            origTicketsContainerPosition = ticketsComponent.anchoredPosition;

            environmentCamera = GetUIComponent<Camera>("Environment/Camera");
            // The camera's local position and rotation are stored before any summon tween changes
            // them. MoveCameraHome restores these values.
            origEnvironmentCameraPosition = environmentCamera.transform.localPosition;
            origEnvironmentCameraEulerRotation = environmentCamera.transform.localRotation.eulerAngles;

            presentationContainer = GetGameObject("UICanvas/PresentationContainer");
            summoningHeroContainer = GetUIComponent<Transform>("Environment/SummoningHeroContainer");
            heroRotationController = GetUIComponent<RotatePanel>("UICanvas/PresentationContainer/RotatePanel");
            maxHeightGuide = GetUIComponent<Transform>("Environment/SummoningHeroContainer/MaxHeight");

            idlesContainer = GetGameObject("Environment/Effects/Idles");
            anticipationsContainer = GetGameObject("Environment/Effects/Anticipations");
            explosionsContainer = GetGameObject("Environment/Effects/Explosions");
            finalesContainer = GetGameObject("Environment/Effects/Finales");
            diappearsContainer = GetGameObject("Environment/Effects/Disappear");

            // One star image per possible star value. Children are named "Star (0)", "Star (1)"
            // and so on up to MaxHeroStarValue - 1, and each name must exist under the Stars
            // object.
            starsImages = new Image[ServiceRegistry.Get<HeroProgressionDataService>().MaxHeroStarValue];
            for (int i = 0; i < starsImages.Length; i++)
            {
                starsImages[i] = GetUIComponent<Image>("UICanvas/PresentationContainer/HeroTitle/Stars/" + "Star (" + i + ")");
            }

            heroName = GetUIComponent<BaseLabel>("UICanvas/PresentationContainer/HeroTitle/HeroName");

            gachaEffects = new Dictionary<Rarities, GachaEffectContainer>();
            // The search passes true, so it also collects containers on inactive objects under the
            // idle root. If two containers share a rarity, the later one replaces the earlier one
            // in the map.
            GachaEffectContainer[] containers = idlesContainer.GetComponentsInChildren<GachaEffectContainer>(true);
            foreach (GachaEffectContainer container in containers)
            {
                gachaEffects[container.Rarity] = container;
            }

            heroInfoPanel = GetUIComponent<GachaHeroInfoPanel>("UICanvas/PresentationContainer/DetailsPanel");
            gachaItemListController.SetUpTooltips();
        }

        protected override void RegisterCore()
        {
            base.RegisterCore();

            // The success signal starts the presentation. The not-enough-currency signal unlocks
            // input after a summon the player can't pay for. UnRegisterCore must remove the same
            // two listeners.
            SignalRegistry<HeroVO>.Get<RedeemHeroTicketSuccessSignal>().AddListener(OnHeroGachaSuccess);
            SignalRegistry<ResourceTypes, ShopSources>.Get<ShowNotEnoughCurrencySignal>().AddListener(OnNotEnoughCurrency);
            SetUserInteractionEnabled(true);
        }

        protected override void RegisterView()
        {
            base.RegisterView();

            // Each listener added here is removed in UnRegisterView, which clears every pressed
            // listener on these buttons.
            summoningButton.AddPressedListener(OnSummonPressed);
            continueButton.AddPressedListener(OnContinuePressed);
            buyTicketsButton.AddPressedListener(OnBuyTicketsPressed);
            quickButton.AddPressedListener(OnQuickPressed);

            gachaItemListController.RegisterView();
            gachaItemListController.ButtonClickCallBack = OnTicketButtonClick;

            // Drags on the rotate panel turn the hero model. The handler is detached again in
            // UnRegisterView.
            heroRotationController.OnDragAction += OnRotateHero;
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();

            summoningButton.RemoveAllPressedListeners();
            continueButton.RemoveAllPressedListeners();
            buyTicketsButton.RemoveAllPressedListeners();
            quickButton.RemoveAllPressedListeners();
            gachaItemListController.UnRegisterView();
            heroRotationController.OnDragAction -= OnRotateHero;
        }

        protected override void UnRegisterCore()
        {
            base.UnRegisterCore();

            SignalRegistry<HeroVO>.Get<RedeemHeroTicketSuccessSignal>().RemoveListener(OnHeroGachaSuccess);
            SignalRegistry<ResourceTypes, ShopSources>.Get<ShowNotEnoughCurrencySignal>().RemoveListener(OnNotEnoughCurrency);
        }

        protected override void InitializeViewFromCore()
        {
            // The ticket list must be filled first, because ShowGachaStateVisuals reads
            // tickets.Count and selects a ticket from the list.
            UpdateTicketsList();
            ShowGachaStateVisuals();
        }

        protected override void InitializeView()
        {
            base.InitializeView();

            //select chosen ticket
            GachaContext gachaContext = GetContext<GachaContext>();
            // A context with a ticket config id preselects that ticket. If the id is -1 or matches
            // no ticket, the first ticket is chosen.
            if (gachaContext != null)
            {
                // Depends on the tickets list already being loaded, because
                // SelectTicketWithConfigId reads tickets.Count.
                SelectTicketWithConfigId(gachaContext.SelectedGachaTicket);
            }
        }

        public override void Close()
        {
            // Stops the idle loops and the firework loop so that no looping sound outlives the
            // dialog.
            StopIdleLoopingSounds();
            base.Close();
        }

        private GachaEffectConfigurationVO GetGachaEffectConfiguration(Rarities rarity)
        {
            GachaEffectContainer container = GetGachaEffectContainer(rarity);
            // If no container exists for the rarity, GetGachaEffectContainer logs an error and
            // this returns GachaEffectConfigurationVO.Empty instead of null.
            return container != null ? container.Configuration : GachaEffectConfigurationVO.Empty;
        }


        private GachaEffectContainer GetGachaEffectContainer(Rarities rarity)
        {
            GachaEffectContainer container;
            // A missing rarity is logged and then returned as null, so every caller must check for
            // null.
            if (!gachaEffects.TryGetValue(rarity, out container))
            {
                Log.Error(LogCategory.Gacha, 3, string.Format("[GachaDialog] No effect container found for rarity '{0}'", rarity));
            }
            return container;
        }

        private void UpdateTicketsList()
        {
            tickets = ServiceRegistry.Get<GachaService>().GetSortedListOfAvailablePlayerTickets();
            gachaItemListController.UpdateData(tickets);
            // The "no tickets" container, with its buy button, shows only while the player has no
            // tickets.
            noTicketsAvailableContainer.SetActive(tickets.Count == 0);
        }


        private void UpdateButtonLabel(string text)
        {
            this.summoningButtonLabel.SetLabel(text);
        }


        private void SelectTicketWithConfigId(int configId)
        {
            // With an empty list there is nothing to select, so selectedTicket stays as it was.
            if (tickets.Count == 0)
            {
                return;
            }

            int index = 0;
            // Searches for the first ticket with this config id. For example, if tickets have
            // config ids [7, 9, 12] and configId is 9, then index becomes 1. An id of -1 or one
            // with no match keeps index 0.
            if (configId != -1)
            {
                for (int i = 0; i < tickets.Count; i++)
                {
                    if (tickets[i].ConfigId == configId)
                    {
                        index = i;
                        break;
                    }
                }
            }

            // Clearing the selection stops SelectTicket from returning early when the same ticket
            // object is chosen again. SelectTicket then treats the call as a first selection and
            // only starts the loop sound.
            selectedTicket = null;
            SelectTicket(tickets[index]);
        }

        private void SelectTicket(TicketVO ticket)
        {
            // Reselecting the current ticket does nothing, so its loop sound and effects are not
            // restarted.
            if (selectedTicket == ticket)
            {
                return;
            }

            Rarities rarity = ServiceRegistry.Get<GachaConfigurationService>().GetTicketRarity(ticket.ConfigId);
            // With no previous ticket, only the new rarity's idle loop starts. Otherwise, the
            // previous rarity's loop is stopped first, so at most one ticket idle loop plays at a
            // time.
            if (selectedTicket == null)
            {
                PlayGachaLoopSound(rarity);
            }
            else
            {
                Rarities prevRarity = ServiceRegistry.Get<GachaConfigurationService>().GetTicketRarity(selectedTicket.ConfigId);
                StopGachaLoopSound(prevRarity);
                PlayGachaLoopSound(rarity);
            }

            gachaItemListController.SelectItem(ticket);
            // Scrolls the list immediately, with no tween, so that the selected ticket's cell is
            // in view.
            gachaItemListController.myScroller.JumpToDataIndex(tickets.IndexOf(ticket), 0.75f, 0.5f, true, EnhancedUI.EnhancedScroller.EnhancedScroller.TweenType.immediate, 0f, null);
            selectedTicket = ticket;

            GachaConfigurationService gachaConfigService = ServiceRegistry.Get<GachaConfigurationService>();
            // The summon button shows the price of summoning with the selected ticket, formatted
            // as a cost string.
            UpdateButtonLabel(GameDataStringsHelper.GetCostString(gachaConfigService.GetSummoningPrice(selectedTicket.ConfigId)));

            GachaEffectContainer effectContainer = GetGachaEffectContainer(rarity);
            if (effectContainer != null)
            {
                // The icon shown on the rarity's effect container is the selected ticket's icon
                // texture.
                effectContainer.SetIcon(TextureProvider.GachaTicketIconTextureProvider.GetAsset(ticket.ConfigId));
            }
            // Only one idle effect may be visible. All of them are switched off, and then the
            // child whose name equals the rarity name is switched on.
            HideAllEffectsForType(idlesContainer);
            StartEffect(idlesContainer, rarity.ToString());
        }

        private void OnTicketButtonClick(TicketVO ticket)
        {
            Rarities rarity = ServiceRegistry.Get<GachaConfigurationService>().GetTicketRarity(ticket.ConfigId);
            // The select sound plays only for clicks in the list, not for selections made in code.
            PlayGachaSelectSound(rarity);
            SelectTicket(ticket);
        }

        private void SelectPreviouslyUsedTicket()
        {
            SelectTicketWithConfigId(lastUsedTicketConfigId);
        }

        private void StopIdleLoopingSounds()
        {
            // Stops the three idle loops and the firework loop, whatever rarity was selected.
            UIAudioManager.Instance.StopLoopingSound(UISounds.GachaIdleLoopCommon);
            UIAudioManager.Instance.StopLoopingSound(UISounds.GachaIdleLoopRare);
            UIAudioManager.Instance.StopLoopingSound(UISounds.GachaIdleLoopLegendary);
            UIAudioManager.Instance.StopLoopingSound(UISounds.GachaFirework);
        }

        private void PlayGachaSelectSound(Rarities rarity)
        {
            GachaEffectConfigurationVO config = GetGachaEffectConfiguration(rarity);
            UIAudioManager.Instance.PlaySound(config.SelectSound);
        }

        private void PlayGachaLoopSound(Rarities rarity)
        {
            GachaEffectConfigurationVO config = GetGachaEffectConfiguration(rarity);
            UIAudioManager.Instance.PlayLoopingSound(config.IdleSound);
        }

        private void StopGachaLoopSound(Rarities rarity)
        {
            GachaEffectConfigurationVO config = GetGachaEffectConfiguration(rarity);
            UIAudioManager.Instance.StopLoopingSound(config.IdleSound);
        }

        private void PlayFireworkLoopSound(int starValue)
        {
            // The firework loop plays only for heroes with 5 or more stars. For example, a 4-star
            // hero gets no firework and a 5-star hero does.
            if (starValue >= 5)
            {
                UIAudioManager.Instance.PlayLoopingSound(UISounds.GachaFirework);
            }
        }

        private void PlayGachaAnticipationSound(Rarities rarity)
        {
            GachaEffectConfigurationVO config = GetGachaEffectConfiguration(rarity);
            UIAudioManager.Instance.PlaySound(config.AnticipationSound);
        }

        private void ShowGachaStateVisuals()
        {
            // With no summoned hero, the selection layout is restored. The summon button appears
            // only if tickets remain, and the previously used ticket, or the first one, is
            // selected again. With a summoned hero, only the summon button and the bars are
            // hidden; the presentation parts appear later in the finalization stage.
            if (summonedHero == null)
            {
                summoningButton.SetVisible(tickets.Count > 0);
                continueButton.SetVisible(false);
                presentationContainer.SetActive(false);
                SelectPreviouslyUsedTicket();
                ShowCurrencyBar(true);
                quickButton.SetVisible(false);
                summoningButton.SetEnabled(true);
                SetUserInteractionEnabled(true);
            }
            else
            {
                summoningButton.SetVisible(false);
                ShowCurrencyBar(false);
            }
        }

        private void OnSummonPressed()
        {
            // A summon needs a selected ticket. With an empty list none exists, and the press is
            // only logged.
            if (selectedTicket == null)
            {
                Log.Info(LogCategory.UI, 5, "No ticket selected");
                return;
            }
            // Button and input stay disabled until the success signal arrives, or until a summoning
            // the player can't pay is refused (OnNotEnoughCurrency).
            summoningButton.SetEnabled(false);
            SetUserInteractionEnabled(false);
            // The config id is stored so that the same ticket type is reselected when the dialog
            // returns to the selection layout.
            lastUsedTicketConfigId = selectedTicket.ConfigId;
            Log.Info(LogCategory.UI, 5, "Ticket type used for summoning=" + lastUsedTicketConfigId);
            SignalRegistry<TicketVO>.Get<RedeemHeroTicketSignal>().Dispatch(selectedTicket);
        }

        private void OnNotEnoughCurrency(ResourceTypes type, ShopSources source)
        {
            // Undoes the lock set in OnSummonPressed so the player can pick another ticket or buy
            // more.
            summoningButton.SetEnabled(true);
            SetUserInteractionEnabled(true);
        }

        private void OnHeroGachaSuccess(HeroVO hero)
        {
            StopIdleLoopingSounds();
            // The hero must be stored before ShowGachaStateVisuals runs, so that the presentation
            // branch is taken.
            summonedHero = hero;
            ShowGachaStateVisuals();
            Log.Info(LogCategory.UI, 1, "OnHeroGachaSuccess=" + summonedHero.Id + "ConfigId " + summonedHero.ConfigId);
            UIAudioManager.Instance.PlaySound(UISounds.WorldMapZoomIn);
            // Slides the ticket panel right by one screen width over the tween duration, moving it
            // out of view.
            ticketsComponent.DOAnchorPos(new Vector2(Screen.width, 0), duration).SetEase(Ease.OutQuad);
            // Keeps the camera's original pitch and yaw but sets its roll to 0 while it moves to
            // the container origin.
            Vector3 targetRotation = new Vector3(origEnvironmentCameraEulerRotation.x, origEnvironmentCameraEulerRotation.y, 0);
            environmentCamera.transform.DOLocalRotate(targetRotation, duration).SetEase(Ease.OutQuad);
            // The presentation starts only when the camera move finishes, so the effects play from
            // the zoomed-in pose.
            environmentCamera.transform.DOLocalMove(Vector3.zero, duration).SetEase(Ease.OutQuad).OnComplete(() => { StartSummoningPresentationSequence(); });
        }

        private void StartSummoningPresentationSequence()
        {
            // Refreshes the ticket list so that it reflects the player's tickets after the
            // redemption.
            UpdateTicketsList();
            ShowGachaStateVisuals();
            StartCoroutine(SummoningPresentationSequence());
        }

        private IEnumerator SummoningPresentationSequence()
        {
            // The handle is stored so that OnQuickPressed can stop this stage and start
            // finalization early.
            anticipationSequence = StartCoroutine(SummoningAnticipationSequence());
            yield return anticipationSequence;
            StartCoroutine(SummoningFinalizationSequence());
        }

        private IEnumerator SummoningAnticipationSequence()
        {
            quickButton.SetVisible(true);

            // Uses the rarity of the ticket still held in selectedTicket, which is the one spent
            // on this summon, to choose the anticipation sound and effect.
            Rarities ticketRarity = ServiceRegistry.Get<GachaConfigurationService>().GetTicketRarity(selectedTicket.ConfigId);
            PlayGachaAnticipationSound(ticketRarity);
            StartEffect(this.anticipationsContainer, ticketRarity.ToString());

            // Builds the hero model now but leaves it inactive; finalization shows it.
            SetHeroModel(summonedHero.ConfigId);
            // Input is unlocked here so the quick button can be pressed during the wait.
            SetUserInteractionEnabled(true);
            yield return new WaitForSeconds(anticipationDuration);

            // Both the anticipation effects and the idle effects are cleared before finalization
            // starts.
            HideAllEffectsForType(anticipationsContainer);
            HideAllEffectsForType(idlesContainer);
        }

        private IEnumerator SummoningFinalizationSequence()
        {
            // Clearing the handle makes the quick button do nothing from this point on. This
            // matters because finalization can start either after anticipation ends or from
            // OnQuickPressed.
            SetUserInteractionEnabled(false);
            anticipationSequence = null;

            quickButton.SetVisible(false);

            ShowSummonedHeroInfo();
            // The model can be null when the factory had no model for the config id. The
            // presentation then continues without one.
            if (heroToGive != null)
            {
                heroToGive.gameObject.SetActive(true);
                heroToGive.AnimatorStateController.PlayState(HeroAnimationStates.Birth);
            }

            UIAudioManager.Instance.PlaySound(UISounds.GachaExplosion);
            // The explosion effect is chosen by star count. For example, a 4-star hero activates
            // the "Star2" child.
            StartEffect(explosionsContainer, GetEffectNameByHeroStarsNumber(summonedHero.StarValue));
            // Shakes the camera for the tween duration, with a strength of 0.5 on x, 0 on y and
            // 0.36 on z.
            environmentCamera.transform.DOShakePosition(duration, new Vector3(0.5f, 0, 0.36f), 30, 90, false);

            yield return new WaitForSeconds(explosionDuration);

            HideAllEffectsForType(explosionsContainer);
            // The finale, the hero panel and the Continue button appear only after the camera is
            // back in its original pose. Input stays locked until then.
            MoveCameraHome(() =>
            {
                StartEffect(this.finalesContainer, GetEffectNameByHeroStarsNumber(summonedHero.StarValue));
                PlayFireworkLoopSound(summonedHero.StarValue);
                presentationContainer.SetActive(true);
                heroInfoPanel.SetVisible(true);
                continueButton.SetVisible(true);
                SetUserInteractionEnabled(true);
                heroInfoPanel.SetHero(summonedHero);
            });
        }

        private void OnContinuePressed()
        {
            // Resets the screen to the selection layout. The hero model is removed and
            // summonedHero is cleared before ShowGachaStateVisuals, so the selection branch runs
            // and reselects the last used ticket.
            SetUserInteractionEnabled(false);
            StopIdleLoopingSounds();
            HideAllEffectsForType(finalesContainer);
            StartEffect(this.diappearsContainer, GetDisappearEffectName());
            RemoveHeroModel();

            continueButton.SetVisible(false);
            presentationContainer.SetActive(false);
            summonedHero = null;
            ShowGachaStateVisuals();
            HideAllEffectsForType(diappearsContainer);
            SetUserInteractionEnabled(true);

            // Slides the ticket panel back to its recorded position, reversing the move in
            // OnHeroGachaSuccess.
            ticketsComponent.DOAnchorPos(origTicketsContainerPosition, duration).SetEase(Ease.OutQuad);
        }

        private void MoveCameraHome(Action onComplete)
        {
            UIAudioManager.Instance.PlaySound(UISounds.WorldMapZoomIn);
            environmentCamera.transform.DOLocalRotate(origEnvironmentCameraEulerRotation, duration).SetEase(Ease.OutQuad);
            // The callback is tied to the position tween. Both tweens use the same duration, so
            // the rotation ends at the same time.
            environmentCamera.transform.DOLocalMove(origEnvironmentCameraPosition, duration)
                .SetEase(Ease.OutQuad).OnComplete(() =>
                {
                    onComplete();
                });
        }

        private void OnRotateHero(PointerEventData pointerEventData)
        {
            if (heroToGive != null)
            {
                // Rotates around Y by a share of the screen width. For example, a drag of 100 px
                // on a 1000 px wide screen gives -100 / 1000 * 500 = -50 degrees.
                heroToGive.transform.Rotate(0, -pointerEventData.delta.x / Screen.width * rotationScaleCoeff, 0);
            }
        }

        private void OnBuyTicketsPressed()
        {
            CurrencyTypeContext currencyTypeContext
                 = new CurrencyTypeContext(ResourceTypes.GoldCoins);

            // Opens the shop dialog with gold coins as the currency context.
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.PostShop, currencyTypeContext);
        }

        private void OnQuickPressed()
        {
            // Only acts while the anticipation stage is running. After finalization starts, the
            // handle is null and the press is ignored.
            if (anticipationSequence != null)
            {
                SetUserInteractionEnabled(false);
                quickButton.SetVisible(false);
                StopCoroutine(anticipationSequence);
                HideAllEffectsForType(idlesContainer);
                HideAllEffectsForType(anticipationsContainer);
                anticipationSequence = null;
                // Starts finalization directly, because the stopped anticipation stage does not
                // reach the point where it would start it.
                StartCoroutine(SummoningFinalizationSequence());
            }
        }

        private void SetHeroModel(int heroConfigId)
        {
            // Any earlier model is destroyed first, so at most one hero model exists in the
            // container.
            RemoveHeroModel();

            heroToGive = heroFactory.Create(heroConfigId, false);
            if (heroToGive != null)
            {
                heroToGive.transform.rotation = Quaternion.identity;
                heroToGive.transform.position = Vector3.zero;
                // The position is set to zero and then parented without keeping world position, so
                // the model sits at the container's local origin before the offset below.
                heroToGive.transform.SetParent(summoningHeroContainer, false);
                heroToGive.gameObject.SetActive(false);

                // This is the distance from the hero's spot to the MaxHeight guide, which is the
                // available height.
                float dist = Vector3.Distance(heroToGive.transform.position, maxHeightGuide.transform.position);

                HeroConfigurationService heroConfigurationService = ServiceRegistry.Get<HeroConfigurationService>();
                HeroConfigurationVO heroConfig = heroConfigurationService.GetHeroConfiguration(heroConfigId);

                float hHeroHeight = heroConfig.Externals.BoundsSize.y;
                float hHeroYOffset = heroConfig.Externals.BoundsOffset.y;

                // Increase height so the position point is above the toes.
                heroToGive.transform.Translate(0, -hHeroYOffset, 0);

                // Scales the hero to fit the available height, but never enlarges it. For example,
                // with dist 1.5, an offset of 0.2 and a height of 1.8, scale = 1.5 / 2.0 = 0.75;
                // with dist 3, the ratio of 1.5 is clamped to 1.
                float scale = dist / (hHeroYOffset + hHeroHeight);

                if (scale > 1)
                {
                    scale = 1;
                }

                heroToGive.transform.localScale = Vector3.one * scale;
            }
            else
            {
                Log.Warning(LogCategory.UI, 5, "No hero model with heroConfigId=" + heroConfigId);
            }
        }

        private void RemoveHeroModel()
        {
            if (heroToGive != null)
            {
                // Destroys the model and then asks Unity to release assets that are no longer
                // used.
                Destroy(heroToGive.gameObject);
                Resources.UnloadUnusedAssets();
            }

            heroToGive = null;
        }

        private void ShowSummonedHeroInfo()
        {
            // The hero name is set from a key built from the config id.
            heroName.SetLabel("hero_name_" + summonedHero.ConfigId);
            SetStars(summonedHero.StarValue);
        }

        private void SetStars(int numberOfStars)
        {
            // All stars are hidden first, so only the first numberOfStars are active afterwards.
            // numberOfStars must be between 0 and starsImages.Length. The first star's width is
            // read even when the count is 0.
            HideAllStars();

            //width depends on scale
            float starWidth = starsImages[0].gameObject.GetComponent<RectTransform>().sizeDelta.x
                * starsImages[0].transform.localScale.x;

            // The negative gap makes neighbouring stars overlap by 12% of their width.
            float gap = starWidth * -0.12f;

            float totalStarsWidthWithoutFirst = ((numberOfStars - 1) * starWidth) + ((numberOfStars - 1) * gap);

            // Centers the row on x = 0. For example, with starWidth 100 and gap -12, three stars
            // give a width of 2*100 + 2*(-12) = 176, a start of -88, and positions -88, 0 and 88.
            float startPosition = -totalStarsWidthWithoutFirst * 0.5f;

            for (int i = 0; i < numberOfStars; i++)
            {
                RectTransform rectTransform = starsImages[i].gameObject.GetComponent<RectTransform>();
                rectTransform.anchoredPosition = new Vector2(startPosition, rectTransform.anchoredPosition.y);
                starsImages[i].gameObject.SetActive(true);
                startPosition += (starWidth + gap);
            }
        }

        private void HideAllStars()
        {
            for (int i = 0; i < starsImages.Length; i++)
            {
                starsImages[i].gameObject.SetActive(false);
            }
        }

        private void StartEffect(GameObject effectRoot, string rarity)
        {
            // Looks up the effect by child name, which is a rarity name, "Star1" to "Star3", or
            // "FlashOut". A missing child only logs a warning.
            Transform effect = effectRoot.transform.FindChild(rarity);
            if (effect != null)
            {
                effect.gameObject.SetActive(true);
            }
            else
            {
                Log.Warning(LogCategory.UI, 1, "No effect object=" + rarity + ", " + effectRoot.name);
            }
        }

        private string GetEffectNameByHeroStarsNumber(int starValue)
        {
            string effectName = "Star1";
            // Pairs of star values share an effect: 1-2 use Star1, 3-4 use Star2 and 5-6 use
            // Star3. Any other value logs a warning and falls back to Star1.
            switch (starValue)
            {
                case 1:
                case 2:
                    effectName = "Star1";
                    break;
                case 3:
                case 4:
                    effectName = "Star2";
                    break;
                case 5:
                case 6:
                    effectName = "Star3";
                    break;
                default:
                    Log.Warning(LogCategory.UI, 1, "No effect name for hero stars number=" + starValue);
                    break;
            }
            return effectName;
        }

        private string GetDisappearEffectName()
        {
            string effect = "FlashOut";
            return effect;
        }

        private void HideAllEffectsForType(GameObject effectTypeRoot)
        {
            // Deactivates every direct child of the root. Deeper objects keep their own state but
            // are hidden along with their parent.
            for (int i = 0; i < effectTypeRoot.transform.childCount; i++)
            {
                Transform child = effectTypeRoot.transform.GetChild(i);
                child.gameObject.SetActive(false);
            }
        }
    }
}
