/*
 * Holds a toast popup's background and icon sprites; Empty is one shared instance with both unset.
 */
using System;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs
{
    [Serializable]
    public class ToastPopupIconsVO
    {
        public static readonly ToastPopupIconsVO Empty = new ToastPopupIconsVO();

        public Sprite BackgroundSprite;

        public Sprite IconSprite;
    }
}
