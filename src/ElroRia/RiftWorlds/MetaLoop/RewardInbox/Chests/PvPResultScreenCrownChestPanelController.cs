/*
 * Crown chest panel for the PvP result screen that can replay the match's crown point gain. The
 * bar starts at the points held before the match and moves up one point per IncrementUIProgress
 * call until it reaches the current total.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests
{
    public class PvPResultScreenCrownChestPanelController : PvPCrownChestPanelController
    {
        private int uiCrownPoints;

        private int oldPoints;
        private int currentPoints;
        private int deltaPoints;
        private bool canAnimate;

        public PvPResultScreenCrownChestPanelController()
        {
            
        }

        public override void UpdateData(CrownChestInventory crownChestInventory)
        {
            currentPoints = crownChestInventory.CrownPoints;
            deltaPoints = crownChestInventory.DeltaCrownPoints;
            // For example, 7 current points and a delta of 3 give 4 old points, so three
            // IncrementUIProgress calls take the bar from 4 to 7.
            oldPoints = currentPoints - deltaPoints;

            // Stored before the bar update because the UpdateProgressBar override reads
            // crownChestInventory.
            SetCrownChestInventory(crownChestInventory);
            canAnimate = !crownChestInventory.IsCrownChestOnCooldown && oldPoints != currentPoints;

            if (canAnimate)
            {
                uiCrownPoints = oldPoints;
                UpdateProgressBar(uiCrownPoints);
            }
            else
            {
                uiCrownPoints = currentPoints;
                UpdateProgressBar(crownChestInventory.CrownPoints);
            }
            
            base.UpdateData(crownChestInventory);
        }

        public void IncrementUIProgress()
        {
            uiCrownPoints++;
            UpdateProgressBar(uiCrownPoints);
        }

        /// <summary>
        /// Ignores its argument and always draws uiCrownPoints. The collect button appears only
        /// once the replay has reached currentPoints and a crown chest is available.
        /// </summary>
        protected override void UpdateProgressBar(int crownPoints)
        {
            base.UpdateProgressBar(uiCrownPoints);
            collectButton.SetVisible(uiCrownPoints >= currentPoints && crownChestInventory.IsCrownChestAvailable);
            SetProgressBarVisibility();
        }

        protected override bool ProgressBarVisible()
        {
            // The bar is hidden whenever the collect button shows; otherwise it stays visible for
            // the whole replay.
            if (collectButton.gameObject.activeSelf)
            {
                return false;
            }

            return canAnimate || base.ProgressBarVisible();
        }
    }
}
