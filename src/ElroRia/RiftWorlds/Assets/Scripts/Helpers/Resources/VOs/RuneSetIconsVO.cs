/*
 * Holds one rune set icon; Empty is a shared instance with no icon.
 */
using System;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs
{
    [Serializable]
    public class RuneSetIconsVO
    {
        public static readonly RuneSetIconsVO Empty = new RuneSetIconsVO();

        public Sprite Icon;
    }
}
