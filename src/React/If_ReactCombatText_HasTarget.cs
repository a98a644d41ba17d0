/*
 * Wraps ReactCombatText.HasTarget(), from the CombatText namespace, as a React condition that
 * returns that object's answer.
 */
using System;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.CombatText;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "CombatText/ReactCombatText/If/HasTarget")]
	[System.Serializable]
	public class If_ReactCombatText_HasTarget : IfBase<ReactCombatText> {

		public override string ReflectedMethodName { get { return "HasTarget"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasTarget();
		}
		
		public override string ToString ()
		{
			// Yields the base text plus " [ReactCombatText.HasTarget]".
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "ReactCombatText", "HasTarget");
		}
		
	}
}
