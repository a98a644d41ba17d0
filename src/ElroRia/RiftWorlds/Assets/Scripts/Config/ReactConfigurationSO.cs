/*
 * Unity asset that describes a react by its prefab path, tick duration and balancing assets.
 * ToReactVo turns the path and the balancings into a runtime ReactVO.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    [Serializable]
    public class ReactConfigurationSO : ScriptableObject
    {
        public bool HasReact
        {
            // Any non-empty path counts; an empty or null PathReact means there is no react.
            get { return !string.IsNullOrEmpty(PathReact); }
        }

        [AssetPath(AssetTypes.Prefab, true)]
        public string PathReact = string.Empty;
        public float TickDuration = 0.1f;
        public List<ReactBalancingSO> Balancing = new List<ReactBalancingSO>();

        public ReactVO ToReactVo()
        {
            var balancings = new Dictionary<Type, ISkillBalancing>();
            for (var i = 0; i < Balancing.Count; i++)
            {
                var balance = Balancing[i];
                // Keyed by each asset's runtime type, so two balancing assets of the same class
                // make Add throw, and a null list entry throws on GetType.
                balancings.Add(balance.GetType(), balance);
            }

            var react = new ReactVO(PathReact, balancings);
            return react;
        }
    }
}
