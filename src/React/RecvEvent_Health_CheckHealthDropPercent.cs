/*
 * Forwards a HeroReceivedAttackEvent to Health.CheckHealthDropPercent along with a percent value
 * stored on the node; the receiver's NodeResult is returned unchanged.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Attribute Modifiers/Health/RecvEvent/CheckHealthDropPercent")]
	public class RecvEvent_Health_CheckHealthDropPercent : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers.Health,global::ElroRia.RiftWorlds.General.ReactAssets.Events.HeroReceivedAttackEvent> {


        /// <summary>
        /// A float that starts at 0 until it is set; it is forwarded without range checks, so its
        /// scale, whether 0 to 1 or 0 to 100, is whatever CheckHealthDropPercent expects.
        /// </summary>
        [ReactVar(false)]public float percent; 

		public RecvEvent_Health_CheckHealthDropPercent() {
		}

		public override string ReflectedMethodName => "CheckHealthDropPercent";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// The event is cast first, then sent together with the current percent.
			return ReflectedObject.CheckHealthDropPercent((global::ElroRia.RiftWorlds.General.ReactAssets.Events.HeroReceivedAttackEvent)ev,percent);
		}
		public override string ToString() {
			// Label: "RecvEvent: HeroReceivedAttackEvent > Health.CheckHealthDropPercent".
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.General.ReactAssets.Events.HeroReceivedAttackEvent).Name + " > Health.CheckHealthDropPercent";
		}
	}
}
