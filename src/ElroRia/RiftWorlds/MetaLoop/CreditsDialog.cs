/*
 * Runs a credits screen that scrolls a text container upward and shows heroes one after another in
 * a model panel. InitializeView shuffles all hero configurations into a queue of ids, shows the
 * first hero and resets the scroll. Update then advances the scroll and the hero cycle each frame.
 * A hero counts its lifetime only after its animator reports the Idle state, and after
 * HeroLifetime seconds of idle the next hero from the rotating queue replaces it. The exit button
 * dispatches CloseDialogSignal.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.DataStructures;
using ElroRia.RiftWorlds.MetaLoop.Common.Heroes;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop
{
    public class CreditsDialog : BaseDialog
    {
        private const float HeroLifetime = 3;
        private const float StartDelay = 1;
        
        private BaseButton exitButton;
        private HeroModelUI heroModel;

        private RectTransform creditsScroller;
        private float originalCreditsPosition;
        private float currentCreditsPosition;
        private float finalCreditsPosition;
        private float elapsedTime;

        private Queue<int> heroList;
        private float currentHeroIdleTime;

        private CharacterConfigurator currentCharacter;
        private HeroAnimationStates currentHeroState;
        
        protected override void SetupDialog()
        {
            base.SetupDialog();

            heroModel = GetUIComponent<HeroModelUI>("UICanvas/HeroModelPanel");
            exitButton = GetUIComponent<BaseButton>("UICanvas/ExitButton");
            creditsScroller = GetUIComponent<RectTransform>("UICanvas/CreditsContainer/CreditsScrollable");
            originalCreditsPosition = creditsScroller.anchoredPosition.y;
            // The scroll stops when anchoredPosition.y reaches the container's own height, read
            // once here at setup.
            finalCreditsPosition = creditsScroller.rect.height;
        }

        protected override void RegisterView()
        {
            base.RegisterView();
            exitButton.AddPressedListener(OnExitPressed);
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();
            exitButton.RemovePressedListener(OnExitPressed);
        }

        protected override void InitializeView()
        {
            base.InitializeView();
            List<HeroConfigurationVO> allHeroes = ServiceRegistry.Get<HeroConfigurationService>().GetAllConfigurations();
            allHeroes.Shuffle();
            heroList = new Queue<int>(allHeroes.Count);
            for (int i = 0; i < allHeroes.Count; i++)
            {
                heroList.Enqueue(allHeroes[i].Id);
            }

            NextHero();
            ResetScrolling();
        }

        /// <summary>
        /// Dequeue followed by Enqueue rotates the queue, so heroes repeat in the same order; an
        /// empty hero list makes Dequeue throw InvalidOperationException. Clearing currentCharacter
        /// makes UpdateHero pick up and subscribe to the new model's character.
        /// </summary>
        private void NextHero()
        {
            currentHeroState = HeroAnimationStates.Birth;
            currentCharacter = null;
            currentHeroIdleTime = 0;

            int heroId = heroList.Dequeue();
            heroList.Enqueue(heroId);
            
            heroModel.SetHero(heroId);
            heroModel.Model.PlayAnimation(HeroAnimationStates.Idle);
            heroModel.Model.PlayAnimation(HeroAnimationStates.Birth);
        }

        private void ResetScrolling()
        {
            currentCreditsPosition = originalCreditsPosition;
            // Resetting elapsedTime restarts the StartDelay before scrolling resumes.
            elapsedTime = 0;
            SetScrolling(currentCreditsPosition);
        }

        private void SetScrolling(float creditsY)
        {
            Vector2 anchoredPosition = creditsScroller.anchoredPosition;
            anchoredPosition.y = creditsY;
            creditsScroller.anchoredPosition = anchoredPosition;
        }

        private void OnExitPressed()
        {
            SignalRegistry.Get<CloseDialogSignal>().Dispatch();
        }

        private void Update()
        {
            elapsedTime += Time.deltaTime;
            UpdateScrolling();
            UpdateHero();
        }

        private void UpdateHero()
        {
            // Polls each frame until the model has a character. Only then is the state event
            // subscribed and culling set to AlwaysAnimate, so the animation runs even when the
            // animator would otherwise be culled.
            if (currentCharacter == null)
            {
                currentCharacter = heroModel.Model.character;

                if (currentCharacter != null)
                {
                    currentCharacter.AnimatorEventDispatcher.OnAnimationStateChanged += OnHeroStateChanged;
                    currentCharacter.HeroAnimator.Animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
                }
                else
                {
                    return;
                }
            }
            
            // The Birth state set in NextHero holds the timer until OnHeroStateChanged reports
            // Idle. Example: with Idle reported at 5.0 s, the next hero comes on the first frame
            // where 3 s of deltaTime have added up.
            if (currentHeroState == HeroAnimationStates.Idle)
            {
                currentHeroIdleTime += Time.deltaTime;
                if (currentHeroIdleTime >= HeroLifetime)
                {
                    NextHero();
                }
            }
        }
        
        /// <summary>
        /// Other states are ignored, so once Idle the hero stays counted as idle until NextHero
        /// resets it to Birth.
        /// </summary>
        private void OnHeroStateChanged(HeroAnimationStates heroAnimationStates)
        {
            if (heroAnimationStates == HeroAnimationStates.Idle)
            {
                currentHeroState = HeroAnimationStates.Idle;
                currentHeroIdleTime = 0;
            }
        }

        private void UpdateScrolling()
        {
            if (elapsedTime < StartDelay)
                return;

            // Moves 100 anchored units per second, such as 1.6 units in a 16 ms frame, clamped at
            // finalCreditsPosition so the list stops at the end.
            currentCreditsPosition += Time.deltaTime * 100;
            if (currentCreditsPosition > finalCreditsPosition)
            {
                currentCreditsPosition = finalCreditsPosition;
            }
            SetScrolling(currentCreditsPosition);
        }
    }
}
