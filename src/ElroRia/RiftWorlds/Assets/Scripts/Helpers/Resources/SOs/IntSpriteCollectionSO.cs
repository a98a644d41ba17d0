/*
 * Maps integer keys to Sprites in an Inspector-edited asset; GetCollection hands out the stored
 * map.
 */
using Assets;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs
{
    public class IntSpriteCollectionSO : ScriptableObject, ICollectionScriptableObject<int, Sprite>
    {
        /// <summary>
        /// Keys are plain ints, given meaning only by the reading code.
        /// </summary>
        [System.Serializable]
        public class SpriteAtlas : AssetCollection<int, Sprite>.Serialized { }

        public SpriteAtlas Sprites = new SpriteAtlas();

        public SerializableDictionary<int, Sprite> GetCollection()
        {
            return Sprites;
        }
    }
}
