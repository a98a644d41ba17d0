/*
 * Unity asset that holds one animation set collection.
 */
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.VOs;
using ElroRia.RiftWorlds.GeneralUtilities.Collections;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config {
    public class AnimationSetCollectionSO : ScriptableObject
    {
        /// <summary>
        /// Initialized so that a newly created asset starts with an empty collection rather than
        /// null.
        /// </summary>
        public AnimationSetCollectionVO Collection = new AnimationSetCollectionVO();
    }
}
