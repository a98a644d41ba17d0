/*
 * Shows one hero's experience gain after a battle: the hero's button, an experience bar that fills
 * from the old to the new percentage, and a status label. UpdateView recycles any previous hero
 * button to the pool, spawns a fresh one and resets the bar state. A max-level hero gets a full
 * bar at once. Other heroes are animated frame by frame by the AnimateCell coroutine, which ends
 * by bouncing in the level-up badge if it was earned, and then the status label. Pressing the hero
 * button passes the hero to OnHeroPressedAction.
 */
using System;
using System.Collections;
using DG.Tweening;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults
{
    public class XpGainCell : BaseUI
    {
        /// <summary>
        /// The field is read when the button is pressed, so it may be assigned after UpdateView.
        /// </summary>
        public Action<HeroVO> OnHeroPressedAction;
        [SerializeField] private PlayerHeroButton heroCellPrefab;
        private RectTransform heroContainer;
        private Image xpBar;
        private BaseLabel xpLabel;
        private Image levelUp;
        private BaseLabel statusLabel;
        private GameObject currentHeroCell;
        private float startPercentage;
        private float targetPercentage;
        private float currentPercentage;
        private bool didLevelUp;
        private bool isMaxLevel;
        /// <summary>
        /// Full size of the bar, captured in Awake. Every fill is a fraction of its width.
        /// </summary>
        private Vector2 originalBarSize;

        protected override void Awake()
        {
            base.Awake();
            xpBar = this.GetUIComponent<Image>("Bar/XpBar");
            xpLabel = this.GetUIComponent<BaseLabel>("Bar/Label");
            levelUp = this.GetUIComponent<Image>("Bar/LevelUp");
            statusLabel = this.GetUIComponent<BaseLabel>("StatusLabel");
            heroContainer = this.GetUIComponent<RectTransform>("HeroContainer");
            originalBarSize = xpBar.GetComponent<RectTransform>().sizeDelta;
        }

        public void UpdateView(HeroXpGainVO xpGain)
        {
            if(currentHeroCell != null)
            {
                ObjectPool.Recycle(currentHeroCell);
            }
            currentHeroCell = heroCellPrefab.gameObject.Spawn(heroContainer);
            var heroCell = currentHeroCell.GetComponent<PlayerHeroButton>();
            heroCell.UpdateView(xpGain.Hero);
            heroCell.Button.AddPressedListener(() =>
            {
                OnHeroPressedAction?.Invoke(xpGain.Hero);
            });
            var rectTransform = currentHeroCell.transform as RectTransform;
            // Setting the pivot and both anchors to 0.5 with a zero position centres the spawned
            // button in heroContainer, whatever layout the prefab had.
            rectTransform.pivot = Vector2.one * .5f;
            rectTransform.anchorMax = Vector2.one * .5f;
            rectTransform.anchorMin = Vector2.one * .5f;
            rectTransform.anchoredPosition = Vector2.zero;

            isMaxLevel = xpGain.MaxLevel;
            didLevelUp = xpGain.LevelUp;
            startPercentage =  xpGain.OldPercentage;
            targetPercentage = xpGain.Percentage;
            currentPercentage = startPercentage;
            statusLabel.gameObject.SetActive(false);
            levelUp.gameObject.SetActive(false);
            // The text is set while the label is hidden. BounceStatus reveals it later.
            statusLabel.SetLabel(GetStatusLabelTag());
            if(isMaxLevel)
            {
                UpdateXpBar(1);
                xpLabel.SetVisible(false);
                BounceStatus();
            }
            else
            {
                UpdateXpBar(currentPercentage);
                xpLabel.SetLabel("+" + xpGain.Gain + global::Core.Localization.Localize.Text("powerup_xp"));
                StartCoroutine(AnimateCell());
            }
        }

        private string GetStatusLabelTag()
        {
            if(isMaxLevel)
            {
                return "xpgain_label_maxlevel";
            }
            if(didLevelUp)
            {
                return "xpgain_label_levelup";
            }
            return "xpgain_label_xpgain";
        }

        private void UpdateXpBar(float percentage)
        {
            // Example: an original width of 200 and a percentage of 0.25 give a width of 50, with
            // the height unchanged.
            xpBar.GetComponent<RectTransform>().sizeDelta = new Vector2(originalBarSize.x * percentage, originalBarSize.y);
        }

        private IEnumerator AnimateCell()
        {
            // Example: after a level up from 0.8 to 0.2 the end is 1.2, so the bar runs from 0.8
            // to 1.2 and shows the value minus 1 once it passes 1.
            float endPercentage = didLevelUp && targetPercentage < startPercentage ? targetPercentage + 1 : targetPercentage;
            while(true)
            {
                // When the target equals the start, the loop stops at once. After a level up with a
                // lower target, the bar fills to full and wraps around to the target.
                if(currentPercentage >= endPercentage)
                {
                    UpdateXpBar(targetPercentage);
                    if(didLevelUp)
                    {
                        BounceLevelUp();
                    }
                    BounceStatus();
                    break;
                }
                // The step is a fixed 1/25 of the distance, so the fill lasts about 25 frames
                // whatever the gain. In the example above each frame adds 0.016.
                currentPercentage += (endPercentage - startPercentage) / 25;
                UpdateXpBar(currentPercentage > 1 ? currentPercentage - 1 : currentPercentage);
                yield return new WaitForEndOfFrame();
            }
        }

        private void BounceStatus()
        {
            statusLabel.gameObject.SetActive(true);
            // The label starts at scale 5 and shrinks to 1 over 0.5 s with OutElastic, so it
            // springs into place.
            statusLabel.GetComponent<RectTransform>().localScale = new Vector2(5, 5);
            statusLabel.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutElastic);
        }

        private void BounceLevelUp()
        {
            levelUp.gameObject.SetActive(true);
            levelUp.GetComponent<RectTransform>().localScale = new Vector2(5, 5);
            levelUp.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutElastic);
        }
    }
}
