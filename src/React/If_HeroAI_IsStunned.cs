/*
 * Condition node over HeroAI.IsStunned(); ConditionCheck returns that call's result unchanged.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/HeroAI/If/IsStunned")]
	[System.Serializable]
	public class If_HeroAI_IsStunned : IfBase<HeroAI> {

		public override string ReflectedMethodName { get { return "IsStunned"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.IsStunned();
		}
		
		public override string ToString ()
		{
			// The text is the base output plus " [HeroAI.IsStunned]".
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "HeroAI", "IsStunned");
		}
		
	}
}
