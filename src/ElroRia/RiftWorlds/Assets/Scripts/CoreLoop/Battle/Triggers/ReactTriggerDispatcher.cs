/*
 * Trigger dispatcher that builds its events through the ReactTrigger stored in React and exposes
 * the base Fire methods publicly; React must be set before firing or CreateEvent throws
 * NullReferenceException.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Events;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers
{
	public class ReactTriggerDispatcher : TriggerDispatcher
	{
		public ReactTrigger React { get; set; }

		protected override TriggerEvent CreateEvent(string triggerTag, TriggerTypes triggerType)
		{
			return React.CreateEvent(triggerTag, triggerType);
		}
		
		public void TriggerSimple(string triggerTag)
		{
			FireSimple(triggerTag);
		}

		public void TriggerStart(string triggerTag)
		{
			FireStart(triggerTag);
		}

		public void TriggerEnd(string triggerTag)
		{
			FireEnd(triggerTag);
		}
	}
}
