/*
 * Unity asset that lists skill configuration assets as a plain list of references.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Config;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class SkillCollectionSO : ScriptableObject
    {
        public List<SkillConfigurationSO> Skills;
    }
}
