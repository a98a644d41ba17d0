/*
 * Spawns a projectile effect toward the current target and waits for its hit. CreateEffect
 * attaches and starts a ProjectileComponent, and OnProjectileHitTarget filters hit events until
 * one belongs to this spawner. Destroy releases the effect back through the base class. The hit
 * handler only records the target and applies no damage; that is left to other nodes that read the
 * updated target.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.General.ReactAssets.Events;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging
{
    /// <summary>
    /// Spawns a projectile directing towards the enemy. When hit, the skill can continue. The given effect prefab should hold a projectile component.
    /// </summary>
    [ReactExpose("Damaging/", false, "")]
    public class Projectile : Effect.EffectSpawner, IBalancingUser, IBattleComponentSpawner, IBalancingUser<ProjectileBalancing>
    {
        #region Fields

        private ProjectileBalancing projectileBalancing;

        #endregion

        #region Implemented Interfaces

        ProjectileBalancing IBalancingUser<ProjectileBalancing>.Balancing { set { projectileBalancing = value; } }

        #endregion Implemented Interfaces

        #region Methods

        /// <summary>
        /// Has no body and does not call the base, so cancelling runs none of the base spawner's
        /// cancel logic.
        /// </summary>
        public override void Cancel()
        {
        }

        public virtual NodeResult OnProjectileHitTarget(ProjectileHitEvent ev)
        {
            // All three must match: the same attacking hero by in-game id, a living target, and
            // this exact spawner instance; otherwise Continue keeps the node waiting. The casts
            // throw if the event carries other types.
            if (((IBattleHeroEntity)ev.Attacker).InGameId == reactData.Hero.InGameId
                && ((IDamagable)ev.Target).IsAlive
                && this == ev.Spawner)
            {
                reactData.Target = ev.Target;
                return NodeResult.Success;
            }
            return NodeResult.Continue;

        }

        public void Destroy(BaseBattleComponent component)
        {
            ReleaseEffect(component.GetComponent<EffectEntity>());
        }

        protected override EffectEntity CreateEffect(string effectName, string label, bool requiresLivingTarget, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            if (!HasTarget())
            {
                return null;
            }
            EffectEntity retVal = base.CreateEffect(effectName, label, requiresLivingTarget, position, rotation, parent);
            if (retVal != null)
            {
                // An existing ProjectileComponent on the prefab is reused; otherwise one is added.
                ProjectileComponent projectileComponent = retVal.GetComponent<ProjectileComponent>() ?? retVal.gameObject.AddComponent<ProjectileComponent>();
                projectileComponent.Setup(this, Hero, CurrentTarget);
                // Speed is scaled by the hero's time scale, e.g. a speed of 10 at a scale of 1.5
                // gives 15.
                projectileComponent.Init(projectileBalancing.ProjectileSpeed * ServiceRegistry.Get<BattleTimeService>().GetTimeScaleForHero(reactData.Hero.InGameId));
                ReactEvent.Send (new HeroExecutedAttackEvent{ Attacker = reactData.Hero });
            }
            return retVal;
        }
        #endregion Methods
    }
}
