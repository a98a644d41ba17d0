/*
 * Two graph nodes act on a MarkovModel from React.AI: Clear takes no arguments, and PushState
 * forwards its StateSpace field.
 */
namespace React
{
	using React.AI;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "AI/MarkovModel/Function/Clear")]
	public class Function_MarkovModel_Clear : Function<MarkovModel>
	{
		public override string ReflectedMethodName { get { return "Clear"; }}

		protected override void ExecuteFunction()
		{
			// The node does nothing before or after this call.
			ReflectedObject.Clear();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[MarkovModel.Clear]");
		}
	}
}
namespace React
{
	using React.AI;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "AI/MarkovModel/Function/PushState")]
	public class Function_MarkovModel_PushState : Function<MarkovModel>
	{
		/// <summary>
		/// Initialised to default(StateSpace) and passed unchanged to PushState on each run.
		/// </summary>
		[ReactVar]
		public StateSpace state = default(React.AI.StateSpace);

		public override string ReflectedMethodName { get { return "PushState"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.PushState(state);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[MarkovModel.PushState]");
		}
	}
}
