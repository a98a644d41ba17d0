/*
 * Function node that calls DestroyAllEffects on the reflected AreaEffectSpawner when executed,
 * taking no parameters.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;



	[Serializable]
	[ReactNode(true, null, path = "Effect/AreaEffectSpawner/Function/DestroyAllEffects")]
	public class Function_AreaEffectSpawner_DestroyAllEffects : Function<AreaEffectSpawner>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "DestroyAllEffects";
			}
		}

		/// <summary>
		/// Unlike the DestroyEffect node, no name is passed, so the call is not narrowed to one
		/// effect here.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.DestroyAllEffects();
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[AreaEffectSpawner.DestroyAllEffects]");
		}
	}
}
