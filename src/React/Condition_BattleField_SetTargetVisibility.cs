/*
 * Condition node that calls BattleField.SetTargetVisibility with its serialized flag and uses the
 * returned bool as the condition outcome.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [ReactNode(true, null, path = "Skill/BattleField/Condition/SetTargetVisibility")]
	[Serializable()]
	public class Condition_BattleField_SetTargetVisibility : Condition<BattleField>
	{
		/// <summary>
		/// Passed as given on every check, and the node imposes no default beyond the bool default
		/// of false.
		/// </summary>
		[ReactVar(false)] public bool isVisible;

		public override String ReflectedMethodName { get { return "SetTargetVisibility"; } }
		protected override bool ConditionCheck()
		{
			// The call runs on every evaluation, so its effect on the BattleField is repeated each
			// time the condition is checked.
			return ReflectedObject.SetTargetVisibility(isVisible);
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[BattleField.SetTargetVisibility]"); ;}
    }

}
