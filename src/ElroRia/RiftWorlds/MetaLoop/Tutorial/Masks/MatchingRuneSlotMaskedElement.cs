/*
 * Masks the equip slot on the current dialog whose slot type matches the rune that a
 * FirstAvailableRuneMaskedElement found. The first element's GetElementsToMask must run before
 * this one, because that call sets FoundMatch. No dialog path is used; the search covers every
 * EquipRuneButton in the dialog.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks
{
    public class MatchingRuneSlotMaskedElement : UIMaskedElement
    {
        
        /// <summary>
        /// Shared with the rune mask so FoundMatch can be read when this mask is evaluated.
        /// </summary>
        private readonly FirstAvailableRuneMaskedElement firstElement;
        public MatchingRuneSlotMaskedElement(FirstAvailableRuneMaskedElement firstElement)
            : base(string.Empty)
        {
            this.firstElement = firstElement;
        }

        public override List<GameObject> GetElementsToMask()
        {
            RuneButton runeButton = firstElement.FoundMatch;

            EquipRuneButton foundButton = null;
            var equipRuneButtons = UIManager.Instance.CurrentDialog.GetComponentsInChildren<EquipRuneButton>();
            for (int i = 0; i < equipRuneButtons.Length; i++)
            {
                // Compares the slot type, cast to int, with the rune's Type, and keeps the first
                // match in hierarchy order.
                if ((int)equipRuneButtons[i].RuneSlotType == runeButton.Rune.Type)
                {
                    foundButton = equipRuneButtons[i];
                    break;
                }
            }

            // With no matching slot, the first equip button is masked instead.
            if (foundButton == null)
                foundButton = equipRuneButtons[0];

            return new List<GameObject>
            {
                foundButton.gameObject
            };
        }
    }
}
