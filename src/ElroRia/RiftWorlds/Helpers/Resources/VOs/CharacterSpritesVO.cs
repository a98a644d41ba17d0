/*
 * Holds one character image; Empty is a shared instance whose image is unset.
 */
using System;
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Resources.VOs
{
    [Serializable]
    public class CharacterSpritesVO
    {
        public static readonly CharacterSpritesVO Empty = new CharacterSpritesVO();

        public Sprite CharacterImage;
    }
}
