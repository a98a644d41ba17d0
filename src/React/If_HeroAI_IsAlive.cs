/*
 * Turns HeroAI.IsAlive() into a React condition. The generic argument is written fully qualified,
 * but it names the same HeroAI type that is imported above.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/HeroAI/If/IsAlive")]
	[System.Serializable]
	public class If_HeroAI_IsAlive : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI.HeroAI> {

		public override string ReflectedMethodName { get { return "IsAlive"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.IsAlive();
		}
		
		public override string ToString ()
		{
			// The text is the base output plus " [HeroAI.IsAlive]".
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "HeroAI", "IsAlive");
		}
		
	}
}
