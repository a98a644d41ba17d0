/*
 * Unity asset that maps each hero type to an icon sprite, using a dictionary subclass with fixed
 * type arguments so Unity can serialize it.
 */
using System;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class HeroTypesConfigurationSO : ScriptableObject
    {
        [Serializable]
        public class IconDictionary : global::Assets.SerializableDictionary<HeroTypes, Sprite>
        {
        }

        public IconDictionary Icons;
    }
}
