/*
 * Two graph nodes with no fields call Interval methods on ReflectedObject: Reset and
 * ResetInterval. These are separate methods, and each node invokes only the one it names, so
 * running one never triggers the other here.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Skill/Interval/Interval/Function/Reset")]
	public class Function_Interval_Reset : Function<Interval>
	{
		public override string ReflectedMethodName { get { return "Reset"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[Interval.Reset]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Skill/Interval/Interval/Function/ResetInterval")]
	public class Function_Interval_ResetInterval : Function<Interval>
	{
		/// <summary>
		/// Apart from the call, this name is the only difference from the Reset node. The two names
		/// are easy to confuse when wiring nodes or renaming methods.
		/// </summary>
		public override string ReflectedMethodName { get { return "ResetInterval"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.ResetInterval();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[Interval.ResetInterval]");
		}
	}
}
