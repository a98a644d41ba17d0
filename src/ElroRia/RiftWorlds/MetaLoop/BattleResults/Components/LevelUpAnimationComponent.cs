/*
 * Plays a level-up animation made of four weapon images, their effect objects, a background and a
 * label. StartAnimation first resets positions and visibility. It then shrinks the shield from six
 * times its size with a bounce ease and switches on the shield effect after a short delay. Once
 * the shield tween time has passed, it slides the axe, hammer and sword to the centre. Each
 * weapon's effect switches on when its slide ends. The background and label appear once the sword
 * has landed. SetLevelLabelText must be called before that point, because the text is applied only
 * when the label is shown.
 */
using DG.Tweening;
using ElroRia.RiftWorlds.Helpers.General;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Components
{
    public class LevelUpAnimationComponent : BaseUI
    {
        /// <summary>
        /// Keys for the effect dictionary. The Hummer value pairs with the "HummerEffect" child
        /// object used in Awake.
        /// </summary>
        enum WeaponType
        {
            Sword,
            Shield,
            Axe,
            Hummer
        }


        private float weaponsAnimationDuration = .2f;
        private float shieldAnimationDuration = .4f;
        /// <summary>
        /// Never assigned, so it stays 0. ShowWeapons is therefore scheduled 0.4 + 0 = 0.4 s after
        /// the start.
        /// </summary>
        private float shieldBounceDuration;
        private float labelAnimationDuration = .1f;

        /// <summary>
        /// Used with From(), so the shield starts at 6x its scale and shrinks to its normal size.
        /// The label does the same from 2x.
        /// </summary>
        private float scaleModifier = 6;
        private float labelScaleModifier = 2;
        /// <summary>
        /// Extra wait for the sword: it starts 0.2 + 0.2 = 0.4 s into ShowWeapons and lands at 0.6
        /// s, after the axe and hammer land at 0.2 s.
        /// </summary>
        private float swordDeleyModifier = .2f;

        private float shieldVfxDelay = .2f;
        private float backgroundFadeDuration = 1;

        private Image swordImage;
        private Image shieldImage;
        private Image axeImage;
        private Image hammerImage;
        private Image bgImage;

        private BaseLabel levelUpLabel;

        private GameObject shieldVfx;
        private GameObject swordVfx;
        private GameObject axeVfx;
        private GameObject hammerVfx;

        /// <summary>
        /// Filled in Awake with one effect object per enum value. ShowVfx indexes it directly, so
        /// every value needs an entry.
        /// </summary>
        private IDictionary<WeaponType, GameObject> weaponsVfx;

        private string levelUpLabelText;

        protected override void Awake()
        {
            base.Awake();

            weaponsVfx = new Dictionary<WeaponType, GameObject>();

            levelUpLabel = this.GetUIComponent<BaseLabel>("LevelupLabel");

            swordImage = this.GetUIComponent<Image>("Sword");
            shieldImage = this.GetUIComponent<Image>("Shield");
            axeImage = this.GetUIComponent<Image>("Axe");
            hammerImage = this.GetUIComponent<Image>("Hummer");

            bgImage = this.GetUIComponent<Image>("Bg");

            weaponsVfx.Add(WeaponType.Shield, GetGameObject("ShieldEffect"));
            weaponsVfx.Add(WeaponType.Sword, GetGameObject("SwordEffect"));
            weaponsVfx.Add(WeaponType.Axe, GetGameObject("AxeEffect"));
            weaponsVfx.Add(WeaponType.Hummer, GetGameObject("HummerEffect"));
        }

        [ExposeMethodInEditor]
        public void StartAnimation()
        {
            // Reset runs first so that a repeated call starts again from the raised positions,
            // with effects, label and background hidden.
            Reset();

            shieldImage.rectTransform.DOScale(Vector3.one * scaleModifier, shieldAnimationDuration)
            .From()
            .SetEase(Ease.OutBounce, shieldBounceDuration);

            // The shield effect appears 0.2 s in, while the shield is still shrinking.
            TimedActionHelper.GameActionIn(ShowShieldVfx, shieldVfxDelay);

            // With the bounce duration at 0, this fires at 0.4 s, as the shield tween ends.
            TimedActionHelper.GameActionIn(ShowWeapons, shieldAnimationDuration + shieldBounceDuration);
        }

        public void SetLevelLabelText(string levelText)
        {
            levelUpLabelText = levelText;
        }

        private void ShowShieldVfx()
        {
            ShowVfx(WeaponType.Shield);
        }

        private void ShowWeapons()
        {
            // The axe and hammer slide from their raised side positions to the local origin in 0.2
            // s with InQuart easing, speeding up into the centre.
            axeImage.rectTransform.DOLocalMove(Vector3.zero, weaponsAnimationDuration).SetEase(Ease.InQuart)
                .OnComplete(() => ShowVfx(WeaponType.Axe));

            hammerImage.rectTransform.DOLocalMove(Vector3.zero, weaponsAnimationDuration).SetEase(Ease.InQuart)
                .OnComplete(() => ShowVfx(WeaponType.Hummer));

            swordImage.rectTransform.DOLocalMove(Vector3.zero, weaponsAnimationDuration)
                .SetEase(Ease.InQuart)
                .SetDelay(weaponsAnimationDuration + swordDeleyModifier)
                .OnComplete(() => ShowVfx(WeaponType.Sword));

            // Fires at 0.2 * 2 + 0.2 = 0.6 s, the same moment the sword tween ends.
            TimedActionHelper.GameActionIn(ShowLevelUpLabel, weaponsAnimationDuration * 2 + swordDeleyModifier);
        }

        private void Reset()
        {
            // Start positions, all 445 units up: the sword centred, the axe to the right (666) and
            // the hammer to the left (-666). ShowWeapons moves each to zero.
            swordImage.rectTransform.localPosition = new Vector2(0, 445);
            axeImage.rectTransform.localPosition = new Vector2(666, 445);
            hammerImage.rectTransform.localPosition = new Vector2(-666, 445);

            levelUpLabel.SetVisible(false);

            bgImage.gameObject.SetActive(false);

            foreach (var weaponVfx in weaponsVfx.Values)
            {
                weaponVfx.SetActive(false);
            }
        }

        private void ShowLevelUpLabel()
        {
            bgImage.gameObject.SetActive(true);
            // The zero-duration fade sets alpha to 0 at once, so every run fades in from
            // transparent.
            bgImage.DOFade(0, 0);
            bgImage.DOFade(1, backgroundFadeDuration);

            levelUpLabel.SetVisible(true);
            // From() makes the label shrink from 2x to its normal size in 0.1 s.
            levelUpLabel.transform.DOScale(Vector3.one * labelScaleModifier, labelAnimationDuration)
            .From()
            .SetEase(Ease.InQuart);

            // The stored text is applied here. Text set after this point only shows on the next
            // run.
            levelUpLabel.SetLabel(levelUpLabelText);
        }

        private void ShowVfx(WeaponType type)
        {
            weaponsVfx[type].SetActive(true);
        }
    }
}
