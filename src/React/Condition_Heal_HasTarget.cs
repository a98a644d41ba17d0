/*
 * Condition node that returns Heal.HasTarget directly, with no fields and no added logic.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React
{
    [ReactNode(true, null, path = "Damaging/Heal/Condition/HasTarget")]
	[Serializable()]
	public class Condition_Heal_HasTarget : Condition<Heal>
	{
		/// <summary>
		/// This has to name the same method that ConditionCheck calls, here HasTarget.
		/// </summary>
		public override String ReflectedMethodName { get { return "HasTarget"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.HasTarget();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Heal.HasTarget]"); ;}
    }

}
