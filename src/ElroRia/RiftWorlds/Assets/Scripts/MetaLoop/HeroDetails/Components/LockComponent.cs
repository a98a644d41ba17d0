/*
 * Shows a locked or unlocked look by toggling two child objects, Open and Closed, so that exactly
 * one is active. Awake starts in the unlocked look. The IsLocked setter refreshes the children
 * only when the value really changes.
 */
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.HeroDetails.Components
{
    public class LockComponent : BaseUI
    {
        bool isLocked;
        GameObject openedState;
        GameObject closedState;

        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                // Assigning the current value skips UpdateState, so repeated sets cost nothing.
                if (value != isLocked)
                {
                    this.isLocked = value;
                    UpdateState(isLocked);
                }
            }
        }

        protected override void Awake()
        {
            base.Awake();

            openedState = GetGameObject("Open");
            closedState = GetGameObject("Closed");

            // Forces the unlocked look to match isLocked's default of false. Without it both
            // children would keep their prefab state until the first real change.
            UpdateState(false);
        }

        void UpdateState(bool isLocked)
        {
            this.openedState.SetActive(!isLocked);
            this.closedState.SetActive(isLocked);
        }
    }
}
