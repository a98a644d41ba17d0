/*
 * Exposes Health.LessThan(float) as a React condition node, forwarding its healthPercentage field
 * and returning the Health object's answer unchanged.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/Attribute Modifiers/Health/If/LessThan")]
	[System.Serializable]
	public class If_Health_LessThan : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers.Health> {

		public override string ReflectedMethodName { get { return "LessThan"; } }

		/// <summary>
		/// Read on every ConditionCheck, so an edited value applies to the next evaluation; its
		/// units are those that Health.LessThan uses.
		/// </summary>
		[ReactVar(false)]
		public float healthPercentage;

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.LessThan(healthPercentage);
		}
		
		public override string ToString ()
		{
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "Health", "LessThan");
		}
		
	}
}
