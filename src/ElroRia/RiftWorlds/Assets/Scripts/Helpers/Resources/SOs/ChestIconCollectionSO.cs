/*
 * Maps each ChestRarities value to a Sprite in an Inspector-edited asset, returned by
 * GetCollection.
 */
using Assets;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs
{
    public class ChestIconCollectionSO : ScriptableObject, ICollectionScriptableObject<ChestRarities, Sprite>
    {
        [System.Serializable]
        public class SpriteAtlas : AssetCollection<ChestRarities, Sprite>.Serialized { }

        public SpriteAtlas Sprites = new SpriteAtlas();

        /// <summary>
        /// Returns the field itself, not a copy, so edits through the result change this asset's
        /// data.
        /// </summary>
        public SerializableDictionary<ChestRarities, Sprite> GetCollection()
        {
            return Sprites;
        }
    }
}
