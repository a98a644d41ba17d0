/*
 * Delivers a HeroExecutedAttackEvent to EventReceiver.OnHeroExecuteAttack; unlike most hero nodes
 * here, its event type is declared in the ReactAssets.Events namespace rather than Battle.Events.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Events/EventReceiver/RecvEvent/OnHeroExecuteAttack")]
	public class RecvEvent_EventReceiver_OnHeroExecuteAttack : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver,global::ElroRia.RiftWorlds.General.ReactAssets.Events.HeroExecutedAttackEvent> {

		public RecvEvent_EventReceiver_OnHeroExecuteAttack() {
		}

		public override string ReflectedMethodName => "OnHeroExecuteAttack";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// Returns exactly what OnHeroExecuteAttack returns, and a wrong event type throws on
			// the cast.
			return ReflectedObject.OnHeroExecuteAttack((global::ElroRia.RiftWorlds.General.ReactAssets.Events.HeroExecutedAttackEvent)ev);
		}
		public override string ToString() {
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.General.ReactAssets.Events.HeroExecutedAttackEvent).Name + " > EventReceiver.OnHeroExecuteAttack";
		}
	}
}
