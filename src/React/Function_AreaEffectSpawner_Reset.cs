/*
 * Function node that calls Reset on the reflected AreaEffectSpawner when executed, with no
 * arguments.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;



	[Serializable]
	[ReactNode(true, null, path = "Effect/AreaEffectSpawner/Function/Reset")]
	public class Function_AreaEffectSpawner_Reset : Function<AreaEffectSpawner>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "Reset";
			}
		}

		/// <summary>
		/// Distinct from the Cancel and DestroyAllEffects nodes; this one invokes only Reset.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset();
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[AreaEffectSpawner.Reset]");
		}
	}
}
