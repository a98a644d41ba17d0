/*
 * Delegates HeroReceivedDamageEvent to EventReceiver.OnHeroDealtDamageType, together with a
 * damageType value stored on the node, and returns the receiver's NodeResult unchanged.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Events/EventReceiver/RecvEvent/OnHeroDealtDamageType")]
	public class RecvEvent_EventReceiver_OnHeroDealtDamageType : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver,global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent> {


        /// <summary>
        /// Until it is assigned it holds the DamageTypes default, the enum value 0, and it is sent
        /// unchanged with every event this node dispatches.
        /// </summary>
        [ReactVar(false)]public global::ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers.DamageTypes damageType; 

		public RecvEvent_EventReceiver_OnHeroDealtDamageType() {
		}

		public override string ReflectedMethodName => "OnHeroDealtDamageType";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// The second argument is the field as it stands at call time, so changing damageType
			// affects later dispatches only.
			return ReflectedObject.OnHeroDealtDamageType((global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent)ev,damageType);
		}
		public override string ToString() {
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent).Name + " > EventReceiver.OnHeroDealtDamageType";
		}
	}
}
