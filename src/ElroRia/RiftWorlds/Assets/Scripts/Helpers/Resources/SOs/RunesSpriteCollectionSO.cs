/*
 * Holds rune visuals edited in the Inspector: per-rune icon sets and per-set icons keyed by int,
 * effect icons keyed by RuneEffects, and an array of status colors.
 */
using System;
using Assets;
using Com.Elroria.Riftworlds.Protobuf.Data.Runeeffectdata;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs
{
    public class RunesSpriteCollectionSO : ScriptableObject
    {
        [Serializable]
        public class RuneIconsVoAtlas : SerializableDictionary<int, RuneIconsVO> { }

        [Serializable]
        public class RuneSetIconsVoAtlas : SerializableDictionary<int, RuneSetIconsVO> { }

        /// <summary>
        /// Unlike the two int-keyed maps, this one derives through AssetCollection.Serialized,
        /// still a SerializableDictionary.
        /// </summary>
        [Serializable]
        public class RuneEffectIconsVoAtlas : AssetCollection<RuneEffects, Sprite>.Serialized { }

        public Color[] StatusColors;

        public RuneIconsVoAtlas Runes = new RuneIconsVoAtlas();
        public RuneSetIconsVoAtlas RuneSets = new RuneSetIconsVoAtlas();
        public RuneEffectIconsVoAtlas RuneEffectIcons = new RuneEffectIconsVoAtlas();
    }
}
