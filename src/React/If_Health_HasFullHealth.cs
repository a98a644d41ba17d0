/*
 * React condition over Health.HasFullHealth(): ConditionCheck calls it with no parameters on the
 * Health instance in ReflectedObject and hands back the result.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/Attribute Modifiers/Health/If/HasFullHealth")]
	[System.Serializable]
	public class If_Health_HasFullHealth : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers.Health> {

		public override string ReflectedMethodName { get { return "HasFullHealth"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasFullHealth();
		}
		
		public override string ToString ()
		{
			// Appends " [Health.HasFullHealth]" to the base text.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "Health", "HasFullHealth");
		}
		
	}
}
