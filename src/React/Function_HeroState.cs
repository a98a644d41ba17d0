/*
 * Two graph nodes act on a HeroState instance: Reset takes no arguments, and SetState forwards its
 * UnitStates field. These blocks import the namespace that declares UnitStates.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;
	using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;

	[System.Serializable]
	[ReactNode(true, null, path = "Hero/Events/HeroState/Function/Reset")]
	public class Function_HeroState_Reset : Function<HeroState>
	{
		public override string ReflectedMethodName { get { return "Reset"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[HeroState.Reset]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;
	using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;

	[System.Serializable]
	[ReactNode(true, null, path = "Hero/Events/HeroState/Function/SetState")]
	public class Function_HeroState_SetState : Function<HeroState>
	{
		/// <summary>
		/// Starts at default(UnitStates), the enum's zero value, and that value is passed on every
		/// run until the field is changed.
		/// </summary>
		[ReactVar]
		public UnitStates state = default(ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers.UnitStates);

		public override string ReflectedMethodName { get { return "SetState"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.SetState(state);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[HeroState.SetState]");
		}
	}
}
