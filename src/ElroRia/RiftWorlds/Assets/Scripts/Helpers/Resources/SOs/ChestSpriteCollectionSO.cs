/*
 * Holds a ChestIconsVO set for each chest rarity plus one separate sprite for an empty chest slot,
 * all assigned in the Inspector.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs
{
    public class ChestSpriteCollectionSO : ScriptableObject
    {
        [System.Serializable]
        public class ChestIconsAtlas : AssetCollection<ChestRarities, ChestIconsVO>.Serialized { }

        public ChestIconsAtlas Chests;

        public Sprite EmptyChestSlotIcon;
    }
}
