/*
 * Popup that plays a chest-opening animation starting from a chest icon elsewhere on screen.
 * OnContextChanged copies the chest, rarity and collect action from a ChestOpeningAnimationContext
 * and calls Animate. Animate fades in a dark background, puts the closed chest sprite over the
 * source icon's screen position and scale, moves it to the centre and shakes it. A fixed 1.4 s
 * timer then calls OnChestOpen, which either closes at once or plays the open effect, and both
 * paths end with the collect action. ChestCollectedSignal later fades everything out and closes
 * the popup.
 */
using DG.Tweening;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests
{
    public class ChestOpeningAnimationDialog : BasePopup
    {
        private Image background;
        private Image chestImage;
        private RectTransform chestImageRect;
        private ParticleSystem glowParticles;
        private ParticleSystem openParticles;

        /// <summary>
        /// Null for free chests, which makes OnChestOpen skip its affordability check.
        /// </summary>
        private ChestEntity chest;
        private ChestRarities rarity;
        /// <summary>
        /// Invoked at the end of both OnChestOpen paths.
        /// </summary>
        private GenericAction onCollectChest;

        public ChestOpeningAnimationDialog()
        {

        }

        protected override void SetupDialog()
        {
            base.SetupDialog();

            background = GetUIComponent<Image>("UICanvas/Background");

            chestImage = GetUIComponent<Image>("OverlayCanvas/ChestImage");
            chestImageRect = GetUIComponent<RectTransform>("OverlayCanvas/ChestImage");
            glowParticles = GetUIComponent<ParticleSystem>("ChestRearGlow");
            openParticles = GetUIComponent<ParticleSystem>("PowerUpLight");
        }

        protected override void RegisterCore()
        {
            // This listener starts the fade-out, so the opened chest stays on screen after the
            // collect action until ChestCollectedSignal arrives.
            SignalRegistry<RewardVO>.Get<ChestCollectedSignal>().AddListener(OnChestCollected);
        }

        protected override void UnRegisterCore()
        {
            SignalRegistry<RewardVO>.Get<ChestCollectedSignal>().RemoveListener(OnChestCollected);
        }

        protected override void OnContextChanged()
        {
            base.OnContextChanged();

            var context = GetContext<ChestOpeningAnimationContext>();

            chest = context.Chest;
            rarity = context.Rarity;
            onCollectChest = context.OnCollectChestAction;

            Animate(context.SourceImage);
        }

        protected virtual void Animate(Image sourceImage)
        {
            const float animationDuration = 0.4f;
            const float rotateDuration = 0.05f;
            const float chestOpenDuration = 1.0f;
            const float chestScale = 0.55f;

            SetVisible(true);

            // Starts fully transparent so that DOFade, which changes alpha only, brings it to 70%
            // black over 0.4 s.
            background.color = new Color(0f, 0f, 0f, 0f);
            background.DOFade(0.7f, animationDuration);

            var sourceImageRect = sourceImage.GetComponent<RectTransform>();

            glowParticles.gameObject.SetActive(false);
            openParticles.gameObject.SetActive(false);

            chestImage.gameObject.SetActive(true);
            chestImage.sprite = AssetsDatabase.ChestSpriteProvider.GetLargeChestIcon(rarity, ChestStates.Closed);
            // Starts at the source icon's effective scale times 0.55 and grows to 1 during the
            // move. For example, an icon at scale 1 under a 0.8 parent starts at 0.44.
            chestImageRect.localScale = GetScreenScale(sourceImageRect) * chestScale;
            chestImageRect.anchoredPosition = CalculateScreenPosition(sourceImageRect);
            chestImage.color = Color.white;

            //Move the chest to center of screen
            var sequence = chestImageRect.DOLocalMove(new Vector3(0, 37, 0), animationDuration).SetEase(Ease.InOutSine);
            chestImageRect.DOScale(Vector3.one, animationDuration);

            // The shake starts only after the move ends: four 0.05 s rotations (+10°, 0, -10°, 0)
            // looped twice take 0.4 s, so it finishes at 0.8 s.
            sequence.OnComplete(() =>
            {
                glowParticles.gameObject.SetActive(true);
                glowParticles.Play();

                var fallSequence = DOTween.Sequence();
                fallSequence.Append(chestImageRect.DORotate(new Vector3(0, 0, 10), rotateDuration));
                fallSequence.Append(chestImageRect.DORotate(new Vector3(0, 0, 0), rotateDuration));
                fallSequence.Append(chestImageRect.DORotate(new Vector3(0, 0, -10), rotateDuration));
                fallSequence.Append(chestImageRect.DORotate(new Vector3(0, 0, 0), rotateDuration));
                fallSequence.SetLoops(2);
            });

            // OnChestOpen runs on its own timer at 0.4 + 1.0 = 1.4 s after Animate, independent of
            // the move and shake tweens.
            var callbackSequence = DOTween.Sequence();
            callbackSequence.AppendInterval(animationDuration + chestOpenDuration);
            callbackSequence.AppendCallback(() =>
            {
                OnChestOpen();
            });
        }

        /// <summary>
        /// Each world corner of the source rect becomes a screen point, is rescaled to a 1280x720
        /// reference and has y corrected by reference aspect over screen aspect. For example, on a
        /// 2400x1080 screen y 540 becomes 540 / 1080 * 720 * (1.778 / 2.222) = 288.
        /// </summary>
        private Vector2 CalculateScreenPosition(RectTransform sourceImageRect)
        {
            float referenceWidth = 1280;
            float referenceHeight = 720;

            var corners = new Vector3[4];
            sourceImageRect.GetWorldCorners(corners);

            float referenceSize = referenceWidth / referenceHeight;
            float currentSize = (float) Screen.width / Screen.height;
            for (int i = 0; i < 4; ++i)
            {
                var cornerScreenPoint = RectTransformUtility.WorldToScreenPoint(Camera.main, corners[i]);

                corners[i] = new Vector3(cornerScreenPoint.x / Screen.width * referenceWidth,
                    cornerScreenPoint.y / Screen.height * referenceHeight * (referenceSize / currentSize), 0);
            }

            // GetWorldCorners orders corners bottom-left, top-left, top-right, bottom-right, so x
            // is the midpoint of the top edge and y the midpoint of the left edge.
            var centerPos = new Vector2(corners[1].x + (corners[2].x - corners[1].x) / 2f,
                corners[0].y + (corners[1].y - corners[0].y) / 2f);

            return centerPos;
        }

        /// <summary>
        /// Multiplies the source's local scale by every ancestor's local scale. Ancestors holding a
        /// Canvas are left out, but the walk carries on above them.
        /// </summary>
        private Vector3 GetScreenScale(RectTransform sourceImageRect)
        {
            var scale = sourceImageRect.localScale;

            var previousParent = sourceImageRect.transform.parent;
            while (previousParent != null)
            {
                var canvas = previousParent.GetComponent<Canvas>();
                if (canvas == null)
                {
                    scale.x *= previousParent.localScale.x;
                    scale.y *= previousParent.localScale.y;
                    scale.z *= previousParent.localScale.z;
                }

                previousParent = previousParent.parent;
            }

            return scale;
        }

        protected virtual void OnChestOpen()
        {
            // A queued chest whose hard-currency unlock price cannot be afforded is not opened.
            // The dialog closes and the collect action runs at once, without the open effect.
            if (chest != null && chest.State == ChestStates.InQueue)
            {
                var chestService = ServiceRegistry.Get<ChestService>();

                if (!chestService.CanAffordHardCurrencyUnlockPrice(chest))
                {
                    Close();
                    onCollectChest.Invoke();
                    return;
                }
            }

            openParticles.gameObject.SetActive(true);
            openParticles.Play();
            glowParticles.Stop();

            // The chest bounces up 10 units and back down, switching to the opened sprite at the
            // top. The collect action is invoked 0.75 s after this sequence starts.
            var tween = DOTween.Sequence();
            tween.Append(chestImageRect.DOLocalMove(new Vector3(0, 47, 0), 0.25f));

            tween.AppendCallback(() => chestImage.sprite = AssetsDatabase.ChestSpriteProvider.GetLargeChestIcon(rarity, ChestStates.Opened));

            tween.Append(chestImageRect.DOLocalMove(new Vector3(0, 37, 0), 0.25f));
            tween.AppendInterval(0.25f);
            tween.AppendCallback(() => onCollectChest.Invoke());
        }

        protected virtual void OnChestCollected(RewardVO reward)
        {
            // Waits 1 s, hides the glow, fades the chest over 2 s and closes at about 3 s. The
            // background fade runs in parallel from the start and ends at 2 s.
            var tween = DOTween.Sequence();
            tween.AppendInterval(1.0f);
            tween.AppendCallback(() => glowParticles.gameObject.SetActive(false));
            tween.Append(chestImage.DOFade(0.0f, 2.0f));
            tween.AppendCallback(() => Close());

            background.DOFade(0.0f, 2.0f);
        }
    }
}
