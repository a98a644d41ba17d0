/*
 * Holds shape sprites plus a selection offset and material for one rune.
 */
using System;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs
{
    [Serializable]
    public class RuneIconsVO
    {
        public Sprite BackgroundShape;

        public Sprite FillShape;

        public Sprite FrameShape;

        public Vector2 SelectionOffset = new Vector2(0, 0);

        /// <summary>
        /// One shared instance; altering its fields affects every user of Empty.
        /// </summary>
        public static readonly RuneIconsVO Empty = new RuneIconsVO();

        public Material SelectionMaterial;
    }
}
