/*
 * Base for battle behaviours that act on an owner and a target and are handed back to a spawner.
 * Awake and every OnDisable call Reset, and Setup stores the references and re-enables the
 * component. Each Update forwards frame time to DeltaUpdate, and DestroySelf disables the
 * component before returning it to the spawner. Trigger notifications go to an optional
 * dispatcher.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components {

    public abstract class BaseBattleComponent : MonoBehaviour {
	    private IBattleComponentTrigger triggerDispatcher;
	    public IAttacker Owner { get; private set; }
        public ITarget Target { get; private set; }

        public IBattleComponentSpawner Spawner { get; private set; }
        /// <summary>
        /// Runs in Awake, on every disable and in Destroy, possibly twice in a row, so overrides
        /// must tolerate repeated calls.
        /// </summary>
        public abstract void Reset();
        public virtual void Setup(IBattleComponentSpawner spawner, IAttacker owner, ITarget target)
        {
            Spawner = spawner;
            Owner = owner;
            Target = target;

            // Enabled last, so the component resumes updating only after Owner, Target and Spawner
            // are set.
            enabled = true;
        }

        public void SetTriggerDispatcher(IBattleComponentTrigger trigger)
        {
	        triggerDispatcher = trigger;
        }

        /// <summary>
        /// Each trigger helper does nothing until SetTriggerDispatcher has supplied a dispatcher.
        /// </summary>
        protected void TriggerStart(string trigger, BaseBattleComponent component)
        {
	        if (triggerDispatcher != null)
	        {
		        triggerDispatcher.TriggerStart(trigger, component);
	        }
        }
        protected void TriggerEnd(string trigger, BaseBattleComponent component)
        {
	        if (triggerDispatcher != null)
	        {
		        triggerDispatcher.TriggerEnd(trigger, component);
	        }
        }
        protected void TriggerSimple(string trigger, BaseBattleComponent component)
        {
	        if (triggerDispatcher != null)
	        {
		        triggerDispatcher.TriggerSimple(trigger, component);
	        }
        }

        protected void Update()
        {
            DeltaUpdate(Time.deltaTime);
        }
        protected virtual void DeltaUpdate(float deltaTime)
        {

        }

        /// <summary>
        /// Disabling first runs OnDisable and so Reset before the spawner gets the component.
        /// Spawner must already have been set by Setup.
        /// </summary>
        protected virtual void DestroySelf()
        {
            enabled = false;
            Spawner.Destroy(this);
        }

        public virtual void Destroy()
        {
            Reset();
            Destroy(this);
        }

        void Awake(){
            Reset();
        }
        
        void OnEnable()
        {

        }
        void OnDisable()
        {

            Reset();
        }
    }
}
