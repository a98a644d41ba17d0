/*
 * A single toast banner that slides in, holds, slides out, then reports that it is finished. Awake
 * caches the Background, Icon and Text children and takes the background's height as the hidden Y
 * position. Show runs a DOTween sequence: fill sprites and text and play a sound, tween the Y
 * position to 0 over 1 second, wait 2 seconds, tween back to the height over 1 second, then clear
 * IsActive, hide, and fire OnFinishAction. That is about 4 seconds in all. ToastPopupHandler reads
 * IsActive to decide whether to show at once and uses OnFinishAction to show the next queued
 * toast.
 */
using System;
using DG.Tweening;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.ToastPopup.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.UI.ToastPopups
{
    public class ToastPopup : BaseUI
    {
        public event GenericAction OnFinishAction;
        /// <summary>
        /// True from Show until its sequence ends. Start also resets it to false.
        /// </summary>
        public bool IsActive = false;

        private UnityEngine.UI.Image            background;
        private UnityEngine.UI.Image            icon;
        private BaseLabel                       textLabel;

        /// <summary>
        /// Y anchor position the background tweens to when it slides out. 0 is the shown position.
        /// </summary>
        private float height;

        protected override void Awake()
        {
            base.Awake();

            this.background    = this.GetUIComponent<UnityEngine.UI.Image>("Background");
            this.icon          = this.GetUIComponent<UnityEngine.UI.Image>("Background/Icon");
            this.textLabel     = this.GetUIComponent<BaseLabel>("Background/Text");

            this.height = background.rectTransform.sizeDelta.y;
        }

        protected override void Start()
        {
            base.Start();
            // The popup starts hidden and tweens toward the slid-out position, so the first Show
            // slides in from there.
            SetVisible(false);
            SlideOut();
            IsActive = false;
        }

        public void UpdateView(ToastPopupDataVO popupVO)
        {
            // Background and icon sprites are chosen by the popup's type.
            ToastPopupIconsVO toastPopupVO = ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase.ToastPopupSpriteProvider.GetPopupSprites(popupVO.Type);

            this.background.sprite    = toastPopupVO.BackgroundSprite;
            this.icon.sprite          = toastPopupVO.IconSprite;

            // The title is wrapped in a fixed rich-text color tag, and the body text follows
            // directly after it.
            LocalizableText text = new LocalizableText("<color=#fffd76>");
            text.Add(popupVO.Title);
            text.Add("</color>");
            text.Add(popupVO.Text);
            this.textLabel.SetLabel(text);

            // Show runs UpdateView as the first step of its sequence, so the sound plays when the
            // slide-in starts.
            UIAudioManager.Instance.PlaySound(UISounds.ToastPopup);
        }

        public void SlideOut()
        {
            this.background.rectTransform.DOAnchorPosY(height, 1);
        }

        public void SlideIn()
        {
            SetVisible(true);
            this.background.rectTransform.DOAnchorPosY(0, 1);
        }

        public void Show(ToastPopupDataVO popupVO)
        {
            SetVisible(true);
            IsActive = true;

            // The sequence starts automatically. The callbacks run in the order they are appended.
            Sequence showSeq = DOTween.Sequence();
            showSeq.AppendCallback(() => { UpdateView(popupVO); });
            showSeq.Append(background.rectTransform.DOAnchorPosY(0, 1));
            showSeq.AppendInterval(2);
            showSeq.Append(background.rectTransform.DOAnchorPosY(height, 1));
            // IsActive is cleared before OnFinishAction, so the handler's next Show can set it
            // again.
            showSeq.AppendCallback(() => { IsActive = false; });
            showSeq.AppendCallback(() => { 
                // Hiding comes before the finish event, so a toast shown from that event makes the
                // popup visible again.
                SetVisible(false);
                OnFinishAction.Fire();
            });


        }
    }
}
