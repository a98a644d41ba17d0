/*
 * Condition node for AreaEffectSpawner that calls HasTarget with no arguments and returns its
 * result directly; it keeps no state of its own.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React
{
    [ReactNode(true, null, path = "Effect/AreaEffectSpawner/Condition/HasTarget")]
	[Serializable()]
	public class Condition_AreaEffectSpawner_HasTarget : Condition<AreaEffectSpawner>
	{
		public override String ReflectedMethodName { get { return "HasTarget"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.HasTarget();
		}
        /// <summary>
        /// The bracketed tag repeats the name given by ReflectedMethodName, so a rename must update
        /// both.
        /// </summary>
        public override String ToString() { return base.ToString() + " " + String.Format("[AreaEffectSpawner.HasTarget]"); ;}
    }

}
