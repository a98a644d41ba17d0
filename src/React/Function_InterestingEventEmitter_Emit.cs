/*
 * A graph node that calls InterestingEventEmitter.Emit on ReflectedObject with its two fields, the
 * event type and a float time offset, in that order.
 */
namespace React
{
	using InterestingEvents;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "InterestingEventEmitter/Function/Emit")]
	public class Function_InterestingEventEmitter_Emit : Function<InterestingEventEmitter>
	{
		[ReactVar]
		public InterestingEventType type = default(InterestingEvents.InterestingEventType);
		/// <summary>
		/// Starts at 0f, so a node left as is passes a zero offset.
		/// </summary>
		[ReactVar]
		public float timeOffset = default(System.Single);

		public override string ReflectedMethodName { get { return "Emit"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.Emit(type, timeOffset);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[InterestingEventEmitter.Emit]");
		}
	}
}
