/*
 * Makes Health.Around(float, float) a React condition. The node's two configured floats are passed
 * as arguments, and the Health object's result is returned unchanged.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/Attribute Modifiers/Health/If/Around")]
	[System.Serializable]
	public class If_Health_Around : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers.Health> {

		public override string ReflectedMethodName { get { return "Around"; } }

		[ReactVar(false)]
		public float healthPercentage;

		[ReactVar(false)]
		public float threshold;
		
		/// <summary>
		/// healthPercentage goes first and threshold second; swapping them here would swap their
		/// roles in Around.
		/// </summary>
		protected override bool ConditionCheck()
		{	
			return ReflectedObject.Around(healthPercentage, threshold);
		}
		
		public override string ToString ()
		{
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "Health", "Around");
		}
		
	}
}
