/*
 * Condition node that forwards to EffectSpawner.HasTarget and returns its boolean, matching the
 * area spawner node but using the plain spawner type.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React
{
    [ReactNode(true, null, path = "Effect/EffectSpawner/Condition/HasTarget")]
	[Serializable()]
	public class Condition_EffectSpawner_HasTarget : Condition<EffectSpawner>
	{
		public override String ReflectedMethodName { get { return "HasTarget"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.HasTarget();
		}
        /// <summary>
        /// The tag names EffectSpawner, which sets it apart in text output from the
        /// AreaEffectSpawner node.
        /// </summary>
        public override String ToString() { return base.ToString() + " " + String.Format("[EffectSpawner.HasTarget]"); ;}
    }

}
