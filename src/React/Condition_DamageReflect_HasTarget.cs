/*
 * Condition node that forwards to DamageReflect.HasTarget and returns its result, keeping no
 * fields or state.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React
{
    [ReactNode(true, null, path = "Damaging/DamageReflect/Condition/HasTarget")]
	[Serializable()]
	public class Condition_DamageReflect_HasTarget : Condition<DamageReflect>
	{
		public override String ReflectedMethodName { get { return "HasTarget"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.HasTarget();
		}
        /// <summary>
        /// The bracketed tag is fixed text and stays in step with ReflectedMethodName.
        /// </summary>
        public override String ToString() { return base.ToString() + " " + String.Format("[DamageReflect.HasTarget]"); ;}
    }

}
