/*
 * Masks one hero button in the fight phase hero bar, chosen by index among the active
 * FightHeroButton components under the bar's content object. The result is a one-element list, or
 * an empty list when the index is out of range.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.FightPhase;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks
{
    public class FightHeroButtonMaskedElement : UIMaskedElement
    {
        // define which element in the test - mode we want to mask
        private readonly int targetIndex;

        public FightHeroButtonMaskedElement(int targetIndex)
            : base("UICanvas/HeroBarScrollView/Viewport/Content")
        {
            // Screen positions for the pointer are computed through this camera.
            CameraName = "UICamera";
            this.targetIndex = targetIndex;

        }

        public override List<GameObject> GetElementsToMask()
        {
            Transform elementAtPath = GetElementAtPath();

            var heroButtons = elementAtPath.GetComponentsInChildren<FightHeroButton>();
            // No scroll view is frozen here, unlike the drop phase variant. Example: with 4
            // buttons, index 4 yields an empty list.
            if (targetIndex < heroButtons.Length)
            {
                FightHeroButton element = heroButtons[targetIndex];

                Log.Info(LogCategory.FEATURE_TUTORIAL, "found cell: " + element);

                return new List<GameObject>
                {
                    element.gameObject
                };
            }

            return new List<GameObject>();
        }
    }
}
