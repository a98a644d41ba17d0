/*
 * Lets React trees branch on HeroAI.IsWalkingBlocked(), called fresh on ReflectedObject at each
 * evaluation.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/HeroAI/If/IsWalkingBlocked")]
	[System.Serializable]
	public class If_HeroAI_IsWalkingBlocked : IfBase<HeroAI> {

		public override string ReflectedMethodName { get { return "IsWalkingBlocked"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.IsWalkingBlocked();
		}
		
		public override string ToString ()
		{
			// Appends " [HeroAI.IsWalkingBlocked]" to the base text.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "HeroAI", "IsWalkingBlocked");
		}
		
	}
}
