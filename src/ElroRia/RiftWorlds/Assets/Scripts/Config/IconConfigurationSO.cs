/*
 * Unity asset that holds star icon sprites in an array and a sprite for each hero type, stored in
 * a dictionary subclass with fixed type arguments so Unity can serialize it.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class IconConfigurationSO : ScriptableObject
    {
        public Sprite[] StarsIcons;
        public HeroTypeIconDictionary HeroTypeIcons;

        [System.Serializable]
        public class HeroTypeIconDictionary : global::Assets.SerializableDictionary<HeroTypes, Sprite>
        {
        }
    }
}
