/*
 * Specializes AssetCollection for Sprite assets; the parameterless constructor still starts with
 * an empty dictionary through the base chain.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs
{
    public class SpriteCollection<TKeyType> : AssetCollection<TKeyType, Sprite>
    {
        public SpriteCollection() { }

        public SpriteCollection(Dictionary<TKeyType, Sprite> assets)
        : base(assets)
        {
        }
    }
}
