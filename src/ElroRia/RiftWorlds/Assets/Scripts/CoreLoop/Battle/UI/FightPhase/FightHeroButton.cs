/*
 * Shows one hero's ultimate skill in the fight phase as a clickable button, with a cooldown
 * overlay, a countdown label, a ready effect, a queued highlight and a skull once the hero dies.
 * Each frame Update compares the skill's own remaining cooldown with the team-wide global cooldown
 * from UltimateSkillService and draws whichever is longer. UpdateCounter and UpdateGlobalCooldown
 * pass control back and forth through the showGlobalCooldown flag. SetSkill must be called before
 * Update or the tooltip do anything. Once ActivateSkullIcon runs, the button stays dead for the
 * rest of this instance.
 */
using System;
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.FightPhase
{
    public class FightHeroButton : MonoBehaviour, ITooltipElement<SkillConfigurationVO>
    {
        public Image SkullImage;
        public Image HeroImage;
        public Image CooldownImage;
        public Image SelectedBkg;
        public Image SkillImage;

        public BaseLabel SkillCooldownText;

        public BaseButton SkillButton;
        /// <summary>
        /// Receives InGameId when the skill is pressed; if it is null, a press only clears the
        /// queued state.
        /// </summary>
        public Action<int> OnButtonClick;

        public GameObject SkillReadyEffect;

        /// <summary>
        /// Null until SetSkill is called; Update does nothing while it is null.
        /// </summary>
        private IReactSkillEntity currentSkillEntity;
        /// <summary>
        /// While true, Update asks UltimateSkillService for the team's global cooldown every frame.
        /// </summary>
        private bool showGlobalCooldown;
        /// <summary>
        /// Last global cooldown that was read; it is only refreshed while showGlobalCooldown is
        /// true.
        /// </summary>
        private float remainingGlobalCooldown;
        /// <summary>
        /// Set only by ActivateSkullIcon and cleared only in Awake; it blocks clicks, Update and
        /// ultimate-finished handling.
        /// </summary>
        private bool isDead;
        /// <summary>
        /// Mirrors whether SkillReadyEffect is active, so that it is not reactivated every frame.
        /// </summary>
        private bool effectIsActive;

        public SkillConfigurationVO TooltipContext
        {
            // Reads through the current skill, so it requires SetSkill to have been called first.
            get { return currentSkillEntity.Configuration; }
        }

        GameObject ITooltipElement<SkillConfigurationVO>.gameObject
        {
            get { return gameObject; }
        }

        public int InGameId { get; set; }
        public bool IsInQueue { get; internal set; }

        private void Awake()
        {
            // Starts in a neutral alive state: no highlight, label or skull, and the cooldown
            // overlay is visible.
            HideCounters();
            SkullImage.gameObject.SetActive(false);
            isDead = false;
            ShowSkillReadyEffect(false);
            CooldownImage.gameObject.SetActive(true);
            SkillButton.AddPressedListener(OnPressedSkill);
        }

        public void HideCounters()
        {
            ShowSelectedBg(false);
            SkillCooldownText.SetVisible(false);
        }

        public void SetSkill(IReactSkillEntity skillEntity)
        {
            currentSkillEntity = skillEntity;

            SetSkillImage(skillEntity.Configuration.Id);
        }

        public void SetHeroImage(Sprite icon)
        {
            HeroImage.sprite = icon;
        }

        /// <summary>
        /// Puts the button into a permanent dead state. The overlay is completely filled and the
        /// label and effect are hidden. After this, Update returns early, so the overlay stays
        /// full.
        /// </summary>
        public void ActivateSkullIcon()
        {
            SkullImage.gameObject.SetActive(true);
            ShowSkillReadyEffect(false);
            HideCounters();
            CooldownImage.gameObject.SetActive(true);

            CooldownImage.fillAmount = 1.0f;
            SkillCooldownText.SetVisible(false);
            isDead = true;
        }

        public void Deactivate()
        {
            IsInQueue = false;
            ShowSelectedBg(false);
        }

        /// <summary>
        /// IsInQueue and the highlight are set together, and the ready effect is hidden while the
        /// skill waits in the queue.
        /// </summary>
        public void Activate()
        {
            IsInQueue = true;
            ShowSelectedBg(true);
            ShowSkillReadyEffect(false);
        }

        private void OnPressedSkill()
        {
            // A dead hero's button never invokes the callback; the press falls through to
            // Deactivate instead.
            if (OnButtonClick != null && !isDead)
                OnButtonClick(InGameId);
            else
                Deactivate();
        }

        private void ShowSelectedBg(bool selected)
        {
            SelectedBkg.gameObject.SetActive(selected);
        }

        private void Update()
        {
            // A dead hero, or a button with no skill assigned, is frozen in its last drawn state.
            if (isDead || currentSkillEntity == null)
                return;

            if (showGlobalCooldown)
            {
                UpdateGlobalCooldown();
            }

            // The ready effect shows only when both cooldowns have run out, and the effectIsActive
            // check keeps it from being re-enabled every frame.
            if (remainingGlobalCooldown <= 0 && currentSkillEntity.RemainingCooldown <= 0)
            {
                if (!effectIsActive)
                    ShowSkillReadyEffect(true);
            }
            else
            {
                ShowSkillReadyEffect(false);
            }


            // This runs after the global refresh, so it compares the skill's cooldown against the
            // global value read in this same frame.
            UpdateCounter();
        }

        private void ShowSkillReadyEffect(bool show)
        {
            SkillReadyEffect.SetActive(show);
            effectIsActive = show;
        }

        private void UpdateCounter()
        {
            //Skill is still on cooldown, ignore global cooldown
            if (currentSkillEntity.RemainingCooldown > remainingGlobalCooldown)
            {
                // A label of "F1" is used below one second and "F0" above it; for example 0.7
                // shows "0.7", while 4.2 shows "4".
                SkillCooldownText.SetVisible(true);
                // switch between two formats
                if (currentSkillEntity.RemainingCooldown < 1)
                    SkillCooldownText.SetLabel(currentSkillEntity.RemainingCooldown.ToString("F1"));
                else
                    SkillCooldownText.SetLabel(currentSkillEntity.RemainingCooldown.ToString("F0"));
                // Fill is the remaining fraction of the skill's own cooldown; for example 4.2 left
                // of 10 gives 0.42.
                CooldownImage.fillAmount = currentSkillEntity.RemainingCooldown / currentSkillEntity.Cooldown;
            }
            // still on global cooldown, skill cooldown no more
            else
            {
                SkillCooldownText.SetVisible(false);
                // Once the skill's own cooldown is no longer the longer one, global polling is
                // turned on so the overlay switches to the team cooldown from the next frame on.
                showGlobalCooldown = true;
            }
        }

        private void UpdateGlobalCooldown()
        {
            UltimateSkillService ultimateSkillService = ServiceRegistry.Get<UltimateSkillService>();
            // The global cooldown is per team and is read for the team of the skill's hero.
            remainingGlobalCooldown = ultimateSkillService.GetRemainingGlobalCooldown(currentSkillEntity.Hero.Team);

            if (remainingGlobalCooldown > 0 || remainingGlobalCooldown > currentSkillEntity.RemainingCooldown)
            {
                SkillCooldownText.SetVisible(false);
                // Fill is the remaining fraction of the global cooldown; for example 3 left of 12
                // gives 0.25.
                CooldownImage.fillAmount = remainingGlobalCooldown / ultimateSkillService.GetGlobalCooldown();
            }
            else
            {
                CooldownImage.fillAmount = 0;
                // Polling stops when the global cooldown is spent and the overlay is cleared.
                // UpdateCounter can turn polling back on.
                showGlobalCooldown = false;
            }
        }

        private void SetSkillImage(int skillId)
        {
            SkillImage.sprite = SkillIconProvider.GetAsset(skillId);
        }
        
        public void OnUltimateSkillFinished(IReactSkillEntity skill)
        {
            if (isDead)
                return;

            // Any ultimate that finishes restarts global cooldown polling for this button,
            // whichever hero cast it.
            showGlobalCooldown = true;

            // The caster's own button leaves the queue and loses its highlight and effect. Other
            // buttons switch the ready effect on, and Update hides it again on the next frame if
            // either cooldown is still running.
            if (skill == currentSkillEntity)
            {
                IsInQueue = false;
                ShowSelectedBg(false);
                ShowSkillReadyEffect(false);
            }
            else
            {
                if (!effectIsActive)
                    ShowSkillReadyEffect(true);
            }
        }
    }
}
