/*
 * Three graph nodes call HeroAI methods without arguments: BroadcastAttack, Reset and
 * ResetRunningSkill. Each ExecuteFunction makes its single call on ReflectedObject and returns
 * nothing, so the graph gets no result or success flag back from the AI.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Hero/HeroAI/Function/BroadcastAttack")]
	public class Function_HeroAI_BroadcastAttack : Function<HeroAI>
	{
		public override string ReflectedMethodName { get { return "BroadcastAttack"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.BroadcastAttack();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[HeroAI.BroadcastAttack]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Hero/HeroAI/Function/Reset")]
	public class Function_HeroAI_Reset : Function<HeroAI>
	{
		/// <summary>
		/// Both this node and ResetRunningSkill have no fields and differ only in this name and the
		/// call, which must be kept in step with each other.
		/// </summary>
		public override string ReflectedMethodName { get { return "Reset"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[HeroAI.Reset]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Hero/HeroAI/Function/ResetRunningSkill")]
	public class Function_HeroAI_ResetRunningSkill : Function<HeroAI>
	{
		public override string ReflectedMethodName { get { return "ResetRunningSkill"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.ResetRunningSkill();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[HeroAI.ResetRunningSkill]");
		}
	}
}
