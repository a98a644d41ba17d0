/*
 * Caches the IReactDataProvider found on the same GameObject in Awake and exposes its hero.
 * GetTarget resolves the provider's current target id to a live ITarget through HeroSpawnService
 * and logs a battle warning when none is found.
 */
using ElroRia.RiftWorlds.Assets.Tools.React.Scripts;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React
{
    public class BaseReactBehaviour : MonoBehaviour
    {
        protected IReactDataProvider reactData;

        public HeroAdapter Hero => reactData.Hero;

        protected virtual void Awake()
        {
            // Subclasses that override Awake must call this base method, or reactData stays null
            // and Hero and GetTarget fail.
            reactData = GetComponent<IReactDataProvider>();
        }

        protected ITarget GetTarget()
        {
            ITarget target = ServiceRegistry.Get<HeroSpawnService>().GetHero<ITarget>(reactData.Target.InGameId);
            // Only the lookup result is checked; reactData.Target itself must be non-null.
            if (target == null)
            {
                Log.Warning(LogCategory.BATTLE, 5, $"[{GetType().Name}] {Hero.Configuration.Balancing.HeroName} ({Hero.InGameId}): Target is NULL");
            }

            return target;
        }
    }
}
