/*
 * Maps each tutorial Characters value to a CharacterSpritesVO in an Inspector-edited asset, with
 * no accessor method, so the Sprites field is the only way in.
 */
using System;
using Assets;
using ElroRia.RiftWorlds.Helpers.Resources.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Resources.SOs
{
    public class CharacterSpritesCollectionSO : ScriptableObject
    {
        [Serializable]
        public class CharacterSpritesVoAtlas : SerializableDictionary<Characters, CharacterSpritesVO> { }

        public CharacterSpritesVoAtlas Sprites = new CharacterSpritesVoAtlas();
    }
}
