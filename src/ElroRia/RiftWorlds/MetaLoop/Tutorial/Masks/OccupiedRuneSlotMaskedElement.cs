/*
 * Masks the first equip slot on the current dialog that holds a rune. When every slot is empty, it
 * falls back to the first slot. No dialog path is used.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks
{
    public class OccupiedRuneSlotMaskedElement : UIMaskedElement
    {
        public OccupiedRuneSlotMaskedElement()
            : base(string.Empty)
        {

        }

        public override List<GameObject> GetElementsToMask()
        {
            EquipRuneButton foundButton = null;

            var equipRuneButtons = UIManager.Instance.CurrentDialog.GetComponentsInChildren<EquipRuneButton>();
            for (int i = 0; i < equipRuneButtons.Length; i++)
            {
                // Scans in hierarchy order and stops at the first slot whose Rune is set.
                if (equipRuneButtons[i].Rune != null)
                {
                    foundButton = equipRuneButtons[i]; 
                    break;
                }
            }

            // The fallback means the result always has one element, even when no slot is occupied.
            if (foundButton == null)
                foundButton = equipRuneButtons[0];

            return new List<GameObject>
            {
                foundButton.gameObject
            };
        }
    }
}
