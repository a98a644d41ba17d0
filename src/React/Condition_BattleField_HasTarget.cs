/*
 * Condition node that returns BattleField.HasTarget directly and holds no fields, so its answer
 * follows the BattleField's state at each check.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [ReactNode(true, null, path = "Skill/BattleField/Condition/HasTarget")]
	[Serializable()]
	public class Condition_BattleField_HasTarget : Condition<BattleField>
	{
		/// <summary>
		/// This must stay equal to the method that ConditionCheck invokes.
		/// </summary>
		public override String ReflectedMethodName { get { return "HasTarget"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.HasTarget();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[BattleField.HasTarget]"); ;}
    }

}
