/*
 * Sends a start trigger with the given tag to every spawned hero that has a game object. Heroes
 * come from HeroSpawnService, their objects are looked up by InGameId, and each object's
 * BasicTrigger fires with the hero as its own source and target.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers
{
    public static class BattleTriggerHelper
    {
        public static void GlobalStartTrigger(string triggerTag)
        {
            var spawnService = ServiceRegistry.Get<HeroSpawnService>();
            var spawnedHeros = spawnService.GetSpawnedHeroes<ITarget>();

            var maxI = spawnedHeros.Count;
            for (int i = 0; i < maxI; i++)
            {
                var ingameId = spawnedHeros[i].InGameId;
                var heroGameObject = HeroGameObjectManager.Instance.GetHeroGameObject(ingameId);

                // Heroes without a game object are skipped silently.
                if (heroGameObject != null)
                {
                    var basicTrigger = heroGameObject.RequireComponent<BasicTrigger>();
                    basicTrigger.TriggerStart(triggerTag);
                }
            }
        }
    }
}
