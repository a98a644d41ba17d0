/*
 * Maps each HeroTypes value to an icon Sprite in an Inspector-edited asset, exposed through
 * GetCollection.
 */
using Assets;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs
{
    public class HeroTypesIconCollectionSO : ScriptableObject, ICollectionScriptableObject<HeroTypes, Sprite>
    {
        [System.Serializable]
        public class SpriteAtlas : AssetCollection<HeroTypes, Sprite>.Serialized { }

        /// <summary>
        /// Initialized here so a freshly created asset already has an empty map.
        /// </summary>
        public SpriteAtlas Sprites = new SpriteAtlas();

        public SerializableDictionary<HeroTypes, Sprite> GetCollection()
        {
            return Sprites;
        }
    }
}
