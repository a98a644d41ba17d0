/*
 * While enabled, mirrors the hero spawn and removal signals in the scene through
 * HeroGameObjectManager. For each spawn zone it gets a grid position from BattleFieldGridService
 * and the current location rotation. It then looks up the hero's configuration through
 * HeroSpawnService and HeroConfigurationService. If the prefab is not in ResourceCache, a
 * HeroPreloadAction is started. A removal only forwards the hero's InGameId to the manager.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.Loading.Actions.Battle;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers
{
    public class BattleFieldSpawnListener : MonoBehaviour
    {
        public void OnEnable()
        {
            SignalRegistry.Get<HeroSpawnedSignal>().AddListener(OnHeroesSpawned);
            SignalRegistry.Get<HeroRemovedSignal>().AddListener(OnHeroesRemoved);
        }

        public void OnDisable()
        {
            SignalRegistry.Get<HeroSpawnedSignal>().RemoveListener(OnHeroesSpawned);
            SignalRegistry.Get<HeroRemovedSignal>().RemoveListener(OnHeroesRemoved);
        }

        private void OnHeroesSpawned(InternalList<SpawnZoneVO> zones)
        {
            var battleFieldGridService = ServiceRegistry.Get<BattleFieldGridService>();

            for (var i = 0; i < zones.Count; i++)
            {
                var zone = zones[i];
                RVector3 rVectorPos = battleFieldGridService.GetSpawnLocation(zone);
                Quaternion rotation = BattleFieldScene.Current.GetCurrentLocationRotation();
             
                // The hero must already be registered in HeroSpawnService under the zone's
                // InGameId, because its ConfigurationId is read from that entry.
                int heroConfigId = ServiceRegistry.Get<HeroSpawnService>().GetHero<ITarget>(zone.InGameId).ConfigurationId;
                var config = ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(heroConfigId);

                if(!ResourceCache.Instance.IsInCache<GameObject>(config.Externals.PathPrefab))
                {
                    // We probably didn't load this one. Load it on the fly!
                    Log.Info(LogCategory.Loading, 3, "Loading hero on the fly: "+config.Balancing.HeroName);
                    var preloadAction = new HeroPreloadAction(config.Id, false);
                    // The load callback only logs. The spawn below runs in the same iteration
                    // without waiting for the load to finish.
                    preloadAction.Load(() =>
                    {
                        Log.Info(LogCategory.Loading, 3, "Hero Loaded: "+config.Balancing.HeroName);
                    });
                }
                
                HeroGameObjectManager.Instance.SpawnHero(zone.InGameId, rVectorPos.ToVector3(), rotation);
            }
        }

        private void OnHeroesRemoved(HeroIdVO vo)
        {
            HeroGameObjectManager.Instance.Remove(vo.InGameId);
        }
    }
}
