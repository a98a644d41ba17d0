/*
 * Holds the normal and large sprites for one chest, choosing the large one by chest state.
 */
using System;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs
{
    [Serializable]
    public class ChestIconsVO
    {
        public Sprite Normal;

        public Sprite LargeOpen;

        public Sprite LargeLocked;

        public Sprite GetIcon()
        {
            return Normal;
        }

        public Sprite GetLargeIcon(ChestStates state)
        {
            // LOCKED and UNLOCKING get LargeLocked; every other state, including any added later,
            // gets LargeOpen.
            switch (state)
            {
                case ChestStates.LOCKED:
                case ChestStates.UNLOCKING:
                    return LargeLocked;

                default:
                    return LargeOpen;
            }
        }
    }
}
