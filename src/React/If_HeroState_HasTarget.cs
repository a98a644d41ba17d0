/*
 * React condition wrapping HeroState.HasTarget(). Unlike the CheckState node it has no
 * configurable field, so only the HeroState object decides the result.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/Events/HeroState/If/HasTarget")]
	[System.Serializable]
	public class If_HeroState_HasTarget : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.HeroState> {

		public override string ReflectedMethodName { get { return "HasTarget"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasTarget();
		}
		
		public override string ToString ()
		{
			// Appends " [HeroState.HasTarget]" to the base description.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "HeroState", "HasTarget");
		}
		
	}
}
