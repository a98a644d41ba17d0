/*
 * Base for React behaviours that attach battle components to the current target's hero object and
 * keep track of them. AddToTarget creates a component, records it, sets it up and then calls the
 * SetupComponent hook. AddToTargetOrRefresh instead reuses the component already on that target,
 * matched by reference. Components report triggers back through the three Trigger methods, which
 * forward them to a BasicTrigger on this object. Cancel and the start of the next wave destroy
 * every tracked component.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;
#pragma warning disable 618

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero
{
    public abstract class BattleComponentSpawner<TBattleComponentType> : ReactBehaviour, IBattleComponentSpawner, IBattleComponentTrigger 
		where TBattleComponentType : BaseBattleComponent
	{
		/// <summary>
		/// Set in OnDestroy so that TriggerEnd arriving after destruction is ignored.
		/// </summary>
		private bool isDestroyed;
		/// <summary>
		/// Each entry holds its own Target, and lookups compare that Target by reference.
		/// </summary>
		protected List<TBattleComponentType> spawnedComponents = new List<TBattleComponentType>();

		public void AddToTarget()
		{
			if (HasTarget())
			{
				// CreateComponent returns null when the hero object is not found, and then nothing
				// is recorded.
				var component = this.CreateComponent();
				if (component != null)
				{
					this.spawnedComponents.Add(component);
					component.Setup(this, Hero, CurrentTarget);
					this.SetupComponent(component);
				}
			}
		}

	    protected void OnDestroy()
	    {
		    isDestroyed = true;
	    }

		public void AddToTargetOrRefresh()
		{
			if (HasTargetComponent())
			{
				// Refresh reruns setup on the existing component instead of adding a second one to
				// the same target.
				TBattleComponentType component = GetComponentOfTarget(CurrentTarget);
				component.Setup(this, Hero, CurrentTarget);
				this.SetupComponent(component);
			}
			else
			{
				AddToTarget();
			}
		}

        public bool HasTargetComponent()
        {
            return HasTarget() && GetComponentOfTarget(CurrentTarget) != null;
        }

		public virtual void RemoveFromTarget()
		{
            if (HasTarget())
            {
                for (int i = 0; i < this.spawnedComponents.Count; i++)
                {
                    TBattleComponentType component = this.spawnedComponents[i];
                    if (ReferenceEquals(component.Target, CurrentTarget))
                    {
                        this.RemoveComponent(component);
                        // RemoveComponent shifted later entries down by one, so stepping back
                        // keeps the next entry from being skipped. With [A, B] both on the target,
                        // A is removed at 0, B moves to 0, and i returns to 0.
                        i--;
                    }
                }
            }
		}

		public virtual void DestroyAll()
		{
			// Runs BeforeDestroyComponent for each component so subclass bookkeeping is notified,
			// then destroys it.
			for (int i = 0; i < this.spawnedComponents.Count; i++)
			{
				this.BeforeDestroyComponent(this.spawnedComponents[i]);
				this.spawnedComponents[i].Destroy();
			}
			// The list is cleared once after the loop, so indexes do not shift while components
			// are destroyed.
			this.spawnedComponents.Clear();
		}

		public void Destroy(BaseBattleComponent component)
		{
			var battleComponent = component as TBattleComponentType;
			// Remove returns false for a component not spawned here, and such a component is left
			// alone.
			if (battleComponent != null && this.spawnedComponents.Remove(battleComponent))
				battleComponent.Destroy();
		}

        public void TriggerStart(string trigger, BaseBattleComponent component)
        {
            // The source is the parent's ITriggerTarget and the target is the component's, with
            // their transforms passed alongside.
            this.gameObject.RequireComponent<BasicTrigger>().TriggerStart(trigger, this.GetComponentInParent<ITriggerTarget>(), component.GetComponent<ITriggerTarget>(), this.transform.parent, component.transform);
        }

        public void TriggerEnd(string trigger, BaseBattleComponent component)
        {
		    // Of the three trigger methods, only this one checks isDestroyed.
		    if (isDestroyed) return;
			this.gameObject.RequireComponent<BasicTrigger>().TriggerEnd(trigger, this.GetComponentInParent<ITriggerTarget>(), component.GetComponent<ITriggerTarget>(), this.transform.parent, component.transform);
        }

        public void TriggerSimple(string trigger, BaseBattleComponent component)
        {
            this.gameObject.RequireComponent<BasicTrigger>().TriggerSimple(trigger, this.GetComponentInParent<ITriggerTarget>(), component.GetComponent<ITriggerTarget>(), this.transform.parent, component.transform);
        }

	    public virtual void Cancel()
	    {
		    DestroyAll();
	    }

		protected void RemoveComponent(TBattleComponentType component)
		{
			// Untracked first, then the hook runs, then the component is destroyed; the over-time
			// subclass uses the hook to drop its timer entry.
			this.spawnedComponents.Remove(component);
			this.BeforeDestroyComponent(component);
			component.Destroy();
		}

        protected virtual TBattleComponentType CreateComponent()
        {
            // Casts CurrentTarget to IBattleHeroEntity, so a target of any other type throws
            // InvalidCastException here.
            var heroGameObject = HeroGameObjectManager.Instance.GetHeroGameObject(((IBattleHeroEntity) CurrentTarget).InGameId);
            if(heroGameObject != null)
            {
                var component = heroGameObject.AddComponent<TBattleComponentType>();
                // Lets the new component send its triggers back through this spawner.
                component.SetTriggerDispatcher(this);
                return component;
            }
            return null;
        }

        protected virtual void SetupComponent(TBattleComponentType newComponent)
        {
        }

        protected virtual void BeforeDestroyComponent(TBattleComponentType component)
        {
        }

        protected virtual TBattleComponentType GetComponentOfTarget(ITarget target)
        {
            for (int i = 0; i < this.spawnedComponents.Count; i++)
            {
                TBattleComponentType component = this.spawnedComponents[i];
                if (ReferenceEquals(component.Target, target))
                {
                    return component;
                }
            }

            return null;
        }

	    private void OnNextWaveStarted()
	    {
		    // Components do not survive into a new wave.
		    DestroyAll();
	    }

		private void OnEnable()
		{
			// The subscription follows the enabled state, so a disabled spawner does not react to
			// new waves.
			SignalRegistry.Get<StartNextWaveSignal>().AddListener(OnNextWaveStarted);
		}

		private void OnDisable()
		{
			SignalRegistry.Get<StartNextWaveSignal>().RemoveListener(OnNextWaveStarted);
		}
    }
}
