/*
 * Function node that calls Cancel on the reflected AreaEffectSpawner each time it is executed,
 * passing no arguments.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;



	[Serializable]
	[ReactNode(true, null, path = "Effect/AreaEffectSpawner/Function/Cancel")]
	public class Function_AreaEffectSpawner_Cancel : Function<AreaEffectSpawner>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "Cancel";
			}
		}

		/// <summary>
		/// Unconditional and argument-free; the node keeps no record of whether anything was
		/// spawned.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.Cancel();
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[AreaEffectSpawner.Cancel]");
		}
	}
}
