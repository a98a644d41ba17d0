/*
 * Unity asset that lists hero configuration assets, one reference per entry.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Config;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class HeroCollectionSO : ScriptableObject
    {
        public List<HeroConfigurationSO> Heroes;
    }
}
