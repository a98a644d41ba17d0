/*
 * Unity asset that maps skill categories to prefabs and exposes that map through the
 * ICollectionScriptableObject interface.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class SkillsConfigurationSO : ScriptableObject, ICollectionScriptableObject<SkillCategory, GameObject>
    {
        [System.Serializable]
        public class SkillTypesDictionary : global::Assets.SerializableDictionary< SkillCategory, GameObject>
        {
        }

        /// <summary>
        /// Returns the field itself, typed as the generic base, so callers work on the asset's own
        /// map.
        /// </summary>
        public global::Assets.SerializableDictionary<SkillCategory, GameObject> GetCollection()
        {
            return Skills;
        }

        public SkillTypesDictionary Skills;
    }
}
