using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks
{
    /// <summary>
    /// Targets grid cell (0, 0), the first column of the first row.
    /// </summary>
    public class FirstAvailableRuneMaskedElement : GridControllerMaskedElement
    {

        public FirstAvailableRuneMaskedElement()
            : base("UICanvas/PanelContainer/TabPanels/PlayerRuneInventoryPanel/RuneContentContainer/RuneListPanel/RunesGrid", 0, 0)
        {

        }

        /// <summary>
        /// the found rune button
        /// we need a later callback to get a reference on this object
        /// </summary>
        public RuneButton FoundMatch { get; private set; }

        /// <summary>
        /// MatchingRuneSlotMaskedElement reads FoundMatch. This method must therefore have run
        /// before that element is masked.
        /// </summary>
        public override List<GameObject> GetElementsToMask()
        {
            List<GameObject> result = base.GetElementsToMask();

            // since we know the model, we can set the found reference here
            GameObject gameObject = result[0];
            FoundMatch = gameObject.GetComponent<RuneButton>();

            return result;
        }
    }
}
