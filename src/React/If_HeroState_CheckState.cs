/*
 * Exposes HeroState.CheckState(UnitStates) as a React condition, passing the node's configured
 * state field and returning HeroState's answer directly.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/Events/HeroState/If/CheckState")]
	[System.Serializable]
	public class If_HeroState_CheckState : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.HeroState> {

		public override string ReflectedMethodName { get { return "CheckState"; } }

		/// <summary>
		/// Each node instance holds one UnitStates value, read on every ConditionCheck; to test a
		/// different state, change this field or configure another node.
		/// </summary>
		[ReactVar(false)]
		public UnitStates state;

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.CheckState(state);
		}
		
		public override string ToString ()
		{
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "HeroState", "CheckState");
		}
		
	}
}
