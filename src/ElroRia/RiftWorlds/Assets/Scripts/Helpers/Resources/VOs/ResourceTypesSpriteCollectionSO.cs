/*
 * Maps each ResourceTypes value to a Sprite in an Inspector-edited asset exposed through
 * GetCollection, though it sits in the VOs namespace.
 */
using Assets;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs
{
    public class ResourceTypesSpriteCollectionSO : ScriptableObject, ICollectionScriptableObject<ResourceTypes, Sprite>
    {
        [System.Serializable]
        public class SpriteAtlas : AssetCollection<ResourceTypes, Sprite>.Serialized { }

        public SpriteAtlas Sprites = new SpriteAtlas();

        /// <summary>
        /// Returns the stored map by reference.
        /// </summary>
        public SerializableDictionary<ResourceTypes, Sprite> GetCollection()
        {
            return Sprites;
        }
    }
}
