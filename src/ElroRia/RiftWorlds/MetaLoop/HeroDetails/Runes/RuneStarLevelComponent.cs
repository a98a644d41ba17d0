/*
 * Shows a rune's icon, star rating and level, built either from a RuneVO or from separate values;
 * the icon goes to RuneComponent, the star count picks one sprite and the level becomes a label.
 */
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{
    public class RuneStarLevelComponent : BaseUI
    {
        [SerializeField] private RuneComponent runeComponent;
        [SerializeField] private Image starsImage;
        [SerializeField] private BaseLabel runeLevelText;

        public void UpdateRuneData(RuneVO rune)
        {
            runeComponent.UpdateRuneData(rune);
            UpdateStars(rune.Stars);
            UpdateLevel(rune.Level);
        }

        /// <summary>
        /// Gives the same display as the RuneVO overload, with shape, set icon and status passed
        /// straight to RuneComponent.
        /// </summary>
        public void UpdateRuneData(int runeShape, int setIcon, int runeStatus, int runeStars, int runeLevel)
        {
            runeComponent.UpdateRuneData(runeShape, setIcon, runeStatus);
            UpdateStars(runeStars);
            UpdateLevel(runeLevel);
        }
        
        private void UpdateStars(int numberOfStars)
        {
            // The whole star count selects one sprite rather than switching separate star images.
            starsImage.sprite = StarValueIconProvider.GetAsset(numberOfStars);
        }

        private void UpdateLevel(int level)
        {
            // The level label is optional; without it only the icon and stars change.
            if (runeLevelText != null)
            {
                // Level 3 shows "+3"; level 0 or below shows an empty label.
                string levelText = level > 0 ? $"+{level}" : string.Empty;
                runeLevelText.SetLabel(levelText);            
            }
        }
    }
}
