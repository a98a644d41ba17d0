/*
 * Condition node that reports HeroAI.HasTarget() for the HeroAI supplied as ReflectedObject.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/HeroAI/If/HasTarget")]
	[System.Serializable]
	public class If_HeroAI_HasTarget : IfBase<HeroAI> {

		public override string ReflectedMethodName { get { return "HasTarget"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasTarget();
		}
		
		public override string ToString ()
		{
			// Appends " [HeroAI.HasTarget]" to the base description.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "HeroAI", "HasTarget");
		}
		
	}
}
