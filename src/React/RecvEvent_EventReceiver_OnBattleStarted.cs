/*
 * Forwards a BattleStartedEvent to EventReceiver.OnBattleStarted, keeping no fields and leaving
 * every decision about the outcome to that method's NodeResult.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Events/EventReceiver/RecvEvent/OnBattleStarted")]
	public class RecvEvent_EventReceiver_OnBattleStarted : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver,global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.BattleStartedEvent> {

		public RecvEvent_EventReceiver_OnBattleStarted() {
		}

		/// <summary>
		/// Matches the method name used in DispatchEvent below.
		/// </summary>
		public override string ReflectedMethodName => "OnBattleStarted";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// Casting ev with no prior check means a mismatched event type throws
			// InvalidCastException instead of returning a result.
			return ReflectedObject.OnBattleStarted((global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.BattleStartedEvent)ev);
		}
		public override string ToString() {
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.BattleStartedEvent).Name + " > EventReceiver.OnBattleStarted";
		}
	}
}
