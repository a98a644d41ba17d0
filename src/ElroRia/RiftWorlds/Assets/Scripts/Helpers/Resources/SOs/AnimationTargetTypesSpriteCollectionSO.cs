/*
 * Maps each AnimationTargetType to a Sprite inside an Inspector-edited asset and exposes that map
 * through GetCollection for ICollectionScriptableObject consumers.
 */
using Assets;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs
{
    public class AnimationTargetTypesSpriteCollectionSO : ScriptableObject, ICollectionScriptableObject<AnimationTargetType, Sprite>
    {
        /// <summary>
        /// The empty closed subclass gives the serialized field a concrete, non-generic type.
        /// </summary>
        [System.Serializable]
        public class SpriteAtlas : AssetCollection<AnimationTargetType, Sprite>.Serialized { }

        public SpriteAtlas Sprites = new SpriteAtlas();

        public SerializableDictionary<AnimationTargetType, Sprite> GetCollection()
        {
            return Sprites;
        }
    }
}
