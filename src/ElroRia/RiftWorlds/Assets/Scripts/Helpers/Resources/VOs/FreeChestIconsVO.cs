/*
 * Adds an empty-slot sprite to the inherited chest icons.
 */
using System;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs
{
    [Serializable]
    public class FreeChestIconsVO : ChestIconsVO
    {
        public Sprite EmptySlotIcon;
    }
}
