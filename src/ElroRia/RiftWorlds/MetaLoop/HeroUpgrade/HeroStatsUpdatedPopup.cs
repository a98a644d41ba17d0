/*
 * Plays an animated popup after a hero's stats change. The hero name slides and scales in, and the
 * icon grows from half size and then turns on its effect. A chain of stat controllers animates one
 * after another. Subclasses fill Controllers in SetControllers during setup. InitializeView reads
 * the HeroStatsContext, gives each controller its list index as id and subscribes to its finished
 * event. The first controller starts after 0.4 s, each finish starts the next one, and the last
 * one reveals the OK button, which resets every controller and closes the popup.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.Assets.Scripts.UI;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Context;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class HeroStatsUpdatedPopup : PopupWithClose
    {
        /// <summary>
        /// The list index of each controller is the id it reports back through
        /// gainedValueAnimationFinished, so the list order is the play order; the base
        /// SetControllers adds nothing.
        /// </summary>
        protected IList<BaseHeroStats> Controllers;
        private BaseButton okButton;
        private BaseLabel heroNameLabel;
        private Image heroIcon;
        private GameObject heroIconContainer;
        private GameObject heroIconEffect;

        protected RiftWorldsClient.WindowManager.Context.HeroStatsContext Context;

        /// <summary>
        /// Local Y where the name label starts before it slides up to HeroNameEndPosition;
        /// subclasses can override both values to fit another layout.
        /// </summary>
        protected virtual float HeroNameStartPosition
        {
            get { return 170; }
        }

        protected virtual float HeroNameEndPosition
        {
            get { return 256; }
        }

        protected override void SetupDialog()
        {
            // The list is created before SetControllers so that overrides have something to add
            // to.
            base.SetupDialog();

            Controllers = new List<BaseHeroStats>();
            SetControllers();

            okButton = GetUIComponent<BaseButton>("UICanvas/OkButton");
            heroNameLabel = GetUIComponent<BaseLabel>("UICanvas/HeroName");
            heroIcon = GetUIComponent<Image>("UICanvas/HeroIconContainer/HeroIcon");
            heroIconContainer = GetGameObject("UICanvas/HeroIconContainer");
            heroIconEffect = GetGameObject("UICanvas/HeroIconContainer/Vfx");
        }

        protected virtual void SetControllers()
        {
        }

        protected override void RegisterView()
        {
            base.RegisterView();

            // Close resets the stat controllers before the base close runs.
            okButton.AddPressedListener(Close);
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();

            okButton.RemovePressedListener(Close);
        }

        protected override void InitializeView()
        {
            base.InitializeView();

            Context = GetContext<HeroStatsContext>();

            SetHeroName();
            heroIcon.sprite = HeroIconProvider.GetAsset(Context.HeroConfigId);
            // A zero-duration tween snaps the icon to half size, so the next tween grows it from
            // 0.5 to 1 over 0.8 s before the effect is switched on.
            heroIconContainer.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.0f);
            heroIconContainer.transform.DOScale(Vector3.one, 0.8f).OnComplete(OnHeroAnimationFinished).SetEase(Ease.OutQuart);

            for (int i = 0; i < Controllers.Count; i++)
            {
                // Passing i as the id lets GainedValueAnimationFinished find the controller that
                // finished and the one after it.
                Controllers[i].Initialize(i);
                Controllers[i].gainedValueAnimationFinished += GainedValueAnimationFinished;
            }

            // Only the first controller is started here, after 0.4 s; the OK button stays hidden
            // until the last controller finishes.
            TimedActionHelper.GameActionIn(ShowPreviousStatsTest, 0.4f);
            okButton.SetVisible(false);
        }

        private void ShowPreviousStatsTest()
        {
            // The first controller uses 0.35 s; the controllers after it get 0.25 s in
            // GainedValueAnimationFinished.
            Controllers[0].SetPreviousStats(Context.PreviousStats);
            Controllers[0].SetDurationAndStartValue(0.35f);
            Controllers[0].SetGainedStats(Context.GainedStats);
        }

        private void SetHeroName()
        {
            var heroConfig = ServiceRegistry.Get<RiftWorldsClient.Hero.Balancing.Services.HeroConfigurationService>().GetHeroConfiguration(Context.HeroConfigId);

            // Puts the label at the start Y and scales it to zero, then moves it to the end Y over
            // 1 s while it scales up over 0.5 s; with the default values it travels from 170 to
            // 256.
            heroNameLabel.gameObject.transform.localPosition = new Vector3(0, HeroNameStartPosition, 0);
            heroNameLabel.SetLabel(heroConfig.NameLocaTag);

            heroNameLabel.gameObject.transform.DOScale (Vector3.zero, 0f);
            heroNameLabel.gameObject.transform.DOLocalMoveY(HeroNameEndPosition, 1f);
            heroNameLabel.gameObject.transform.DOScale(Vector3.one, 0.5f);
        }

        private void OnHeroAnimationFinished()
        {
            heroIconEffect.SetActive(true);
        }

        /// <summary>
        /// Unsubscribes the controller that finished so it drives the chain only once, then starts
        /// the next one. With three controllers, id 0 starts 1 and id 1 starts 2; id 2 gives
        /// nextControllerId 3, which equals Count, so the OK button is shown.
        /// </summary>
        protected virtual void GainedValueAnimationFinished(int id)
        {
            var itemController = Controllers[id];
            itemController.gainedValueAnimationFinished -= GainedValueAnimationFinished;

            int nextControllerId = id + 1;
            if (nextControllerId == Controllers.Count)
            {
                ShowOkButton();
                return;
            }

            Controllers[nextControllerId].SetDurationAndStartValue(0.25f);
            Controllers[nextControllerId].SetPreviousStats(Context.PreviousStats);
            Controllers[nextControllerId].SetGainedStats(Context.GainedStats);
        }

        private void ShowOkButton()
        {
            // Scaling to zero before making the button visible lets it pop in over 0.3 s instead
            // of flashing at full size.
            okButton.transform.localScale = Vector3.zero;
            okButton.SetVisible(true);
            okButton.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutQuart);
        }

        public override void Close()
        {
            // Every controller is reset before the base close tears the popup down.
            for (int i = 0; i < Controllers.Count; i++)
            {
                Controllers[i].Reset();
            }

            base.Close();
        }
    }
}
