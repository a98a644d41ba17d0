/*
 * A graph node with no fields whose ExecuteFunction calls EventReceiver.Reset on ReflectedObject.
 * ReflectedMethodName and the ToString tag both repeat that method name as fixed text.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Hero/Events/EventReceiver/Function/Reset")]
	public class Function_EventReceiver_Reset : Function<EventReceiver>
	{
		public override string ReflectedMethodName { get { return "Reset"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[EventReceiver.Reset]");
		}
	}
}
