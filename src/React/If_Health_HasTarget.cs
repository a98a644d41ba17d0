/*
 * Wraps Health.HasTarget() as a React condition node with no configurable fields, so its outcome
 * rests entirely on the Health object's state at evaluation time.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/Attribute Modifiers/Health/If/HasTarget")]
	[System.Serializable]
	public class If_Health_HasTarget : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers.Health> {

		public override string ReflectedMethodName { get { return "HasTarget"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasTarget();
		}
		
		public override string ToString ()
		{
			// The text is the base output plus " [Health.HasTarget]".
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "Health", "HasTarget");
		}
		
	}
}
