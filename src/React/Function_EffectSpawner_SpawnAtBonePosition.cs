/*
 * Exposes EffectSpawner.SpawnAtBonePosition as a React function node with six configured inputs,
 * which ExecuteFunction passes by position to ReflectedObject on each run.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;
using UnityEngine;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Effect/EffectSpawner/Function/SpawnAtBonePosition")]
	public class Function_EffectSpawner_SpawnAtBonePosition : Function<EffectSpawner>
	{
		/// <summary>
		/// The three strings default to null when unset and are passed without any check here.
		/// </summary>
		[ReactVar(false)]
	    [EffectReference]
		public string effectName;
        [ReactVar(false)]
        public string label;
        [ReactVar(false)]
		public string boneName;

        /// <summary>
        /// As a struct field this defaults to Vector3.zero, so an unconfigured node passes a zero
        /// offset.
        /// </summary>
        [ReactVar(false)]
        public Vector3 offset;

        /// <summary>
        /// Both bools default to false when not set.
        /// </summary>
        [ReactVar(false)]
        public bool stickToBone;
		
		[ReactVar(false)]
		public bool requiresLivingTarget;
			
		public override string ReflectedMethodName
		{
			get { return "SpawnAtBonePosition"; }
		}
		
		override protected void ExecuteFunction()
		{
			// The argument order must follow the callee's parameter order; because several
			// arguments share a type, a wrong order would still compile.
			ReflectedObject.SpawnAtBonePosition(effectName, label, boneName, offset, stickToBone, requiresLivingTarget);
		}
		
		public override string ToString()
		{
			return base.ToString() 
				+ " " + string.Format("[EffectSpawner.SpawnAtBonePosition]"
			);
		}
	}
}
