/*
 * Maps arbitrary string keys to Sprites in an Inspector-edited asset, returning the stored map
 * from GetCollection.
 */
using Assets;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs
{
    public class StringSpriteCollectionSO : ScriptableObject, ICollectionScriptableObject<string, Sprite>
    {
        [System.Serializable]
        public class SpriteAtlas : AssetCollection<string, Sprite>.Serialized { }

        public SpriteAtlas Sprites = new SpriteAtlas();

        /// <summary>
        /// Returns the stored map by reference, not a copy.
        /// </summary>
        public SerializableDictionary<string, Sprite> GetCollection()
        {
            return Sprites;
        }
    }
}
