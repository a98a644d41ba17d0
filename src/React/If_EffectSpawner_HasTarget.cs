/*
 * Exposes EffectSpawner.HasTarget(), from the Effect namespace rather than Skill, as a React
 * condition; ConditionCheck returns the spawner's own answer unchanged.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Effect/EffectSpawner/If/HasTarget")]
	[System.Serializable]
	public class If_EffectSpawner_HasTarget : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect.EffectSpawner> {

		public override string ReflectedMethodName { get { return "HasTarget"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasTarget();
		}
		
		public override string ToString ()
		{
			// The text is base.ToString() followed by " [EffectSpawner.HasTarget]".
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "EffectSpawner", "HasTarget");
		}
		
	}
}
