/*
 * Wraps Move.HasTargetReached() as a React condition; ConditionCheck calls it on ReflectedObject
 * with no arguments and returns the bool unchanged.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Effect/Move/If/HasTargetReached")]
	[System.Serializable]
	public class If_Move_HasTargetReached : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect.Move> {

		public override string ReflectedMethodName { get { return "HasTargetReached"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasTargetReached();
		}
		
		public override string ToString ()
		{
			// Yields the base text plus " [Move.HasTargetReached]".
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "Move", "HasTargetReached");
		}
		
	}
}
