/*
 * Spawns an area component around a point and turns its events into targets for the React tree.
 * Each instance takes a distinct id in Awake, and the area component is initialised with that id.
 * The three event handlers react only to events whose SkillId equals it. Size comes from the area
 * balancing and the tick interval from the interval balancing; both are injected through explicit
 * interface setters before an area is created. The current area is held in one field, which Cancel
 * and DestroyEffectArea clear.
 */
using System.Linq;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero;
using ElroRia.RiftWorlds.General.ReactAssets.Events;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill
{
    [ReactExpose("Skill/", false, "")]
    public class EffectArea: ReactBehaviour,
        IBalancingUser,
        IBattleComponentSpawner,
        ICancelable,
        IBalancingUser<AreaOfEffectBalancing>,
        IBalancingUser<IntervalBalancing>
    {
        private AreaOfEffectBalancing areaBalancing;

        private EffectAreaComponent effectArea;
        private IntervalBalancing intervalBalancing;

        /// <summary>
        /// Shared by every instance, so ids keep rising for the whole run and no two instances
        /// share one.
        /// </summary>
        private static int nextAreaId = 1;

        private int areaId;

        protected override void Awake()
        {
            base.Awake();
            this.areaId = nextAreaId++;
        }
        
        IntervalBalancing IBalancingUser<IntervalBalancing>.Balancing
        {
            set { this.intervalBalancing = value; }
        }

        AreaOfEffectBalancing IBalancingUser<AreaOfEffectBalancing>.Balancing
        {
            set { this.areaBalancing = value; }
        }

        public void Cancel()
        {
            DestroyEffectArea();
        }

        public void CreateEffectAreaAtTargetPosition(bool affectsAllies, bool affectsEnemies)
        {
            // Without a target nothing is spawned, and the previous area reference is kept.
            if (HasTarget())
            {
                var position = CurrentTarget.Position;
                var radius = this.areaBalancing.Size;
                CreateEffectArea(affectsAllies, affectsEnemies, position, radius);
            }
        }

        public void CreateEffectAreaAroundHero(bool affectsAllies, bool affectsEnemies)
        {
            var position = this.Hero.Position;
            // The hero's agent radius is added so the area reaches Size beyond the hero's edge. A
            // Size of 3 with an AgentRadius of 0.5 gives 3.5.
            var radius = this.areaBalancing.Size + this.Hero.AgentRadius;
            CreateEffectArea(affectsAllies, affectsEnemies, position, radius);
        }

        public void DestroyEffectArea()
        {
            // The null check lets Cancel and repeated calls run when no area exists.
            if (this.effectArea != null)
            {
                this.effectArea.Destroy();
                this.effectArea = null;
            }
        }

        public bool HasRemainingLifeTime()
        {
            return this.effectArea.LifeTime > 0;
        }

        public bool HasTargetsInArea()
        {
            return this.effectArea != null && this.effectArea.CurrentTargets.Count > 0;
        }

        /// <summary>
        /// Returns true at the first current target on the hero's team whose type
        /// HeroTypeHelper.IsIncluded does not match against excludedHeroTypes. Returns false when
        /// there is no area or no target.
        /// </summary>
        public bool HasAlliesInArea(HeroTypes excludedHeroTypes)
        {
            var hasAlliesInArea = false;

            if (this.effectArea != null && this.effectArea.CurrentTargets.Count > 0)
            {
                for (int i = 0; i < this.effectArea.CurrentTargets.Count; i++)
                {
                    var target = effectArea.CurrentTargets[i];
                    bool isTargetIncluded = HeroTypeHelper.IsIncluded(target.HeroType, excludedHeroTypes);
                    if (target.Team == this.Hero.Team && !isTargetIncluded)
                    {
                        hasAlliesInArea = true;
                        break;
                    }
                }
            }

            return hasAlliesInArea;
        }

        public bool IsTargetInArea()
        {
            // Checks the target last stored in reactData, such as one set by the event handlers
            // below.
            return effectArea.CurrentTargets.Contains(this.reactData.Target);
        }

        public NodeResult OnAreaTick(EffectAreaTickEvent evt)
        {
            // Events from other areas return Continue and pass through unchanged. A match stores
            // the event's target in reactData for later nodes.
            if (evt.SkillId == this.areaId)
            {
                this.reactData.Target = evt.Target;
                return NodeResult.Success;            
            }
            return NodeResult.Continue;
        }

        public NodeResult OnEnemyEnteredArea(EnemyEnteredEffectAreaEvent evt)
        {
            if (evt.SkillId == this.areaId)
            {
                this.reactData.Target = evt.Target;
                return NodeResult.Success;
            }
            return NodeResult.Continue;
        }

        public NodeResult OnEnemyLeftArea(EnemyLeftEffectAreaEvent evt)
        {
            if (evt.SkillId == this.areaId)
            {
                this.reactData.Target = evt.Target;
                return NodeResult.Success;
            }
            return NodeResult.Continue;
        }

        /// <summary>
        /// Destroys whichever component is passed in, not only the area this instance holds.
        /// </summary>
        public void Destroy(BaseBattleComponent component)
        {
            component.Destroy();
        }

        private void CreateEffectArea(bool affectsAllies, bool affectsEnemies, RVector3 position, float radius)
        {
            // The component is added to the model object and set up with this behaviour, the hero
            // and the current target. Only then is it initialised with the id, centre, radius and
            // interval.
            this.effectArea = reactData.ModelGameObject.AddComponent<EffectAreaComponent>();
            this.effectArea.Setup(this, this.Hero, this.CurrentTarget);
            this.effectArea.Init(areaId, position.ToVector3(), radius, this.intervalBalancing.Interval, affectsAllies, affectsEnemies);
        }
    }
}
