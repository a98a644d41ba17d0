/*
 * Function node that passes a stored name to DestroyEffect on the reflected AreaEffectSpawner each
 * time it is executed.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;



	[Serializable]
	[ReactNode(true, null, path = "Effect/AreaEffectSpawner/Function/DestroyEffect")]
	public class Function_AreaEffectSpawner_DestroyEffect : Function<AreaEffectSpawner>
	{
		/// <summary>
		/// Forwarded unchanged; it shares the string type of the label field on the spawn nodes,
		/// and any matching between them is done by the spawner.
		/// </summary>
		[ReactVar(false)]
		public string name;

		public override string ReflectedMethodName
		{
			get
			{
				return "DestroyEffect";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.DestroyEffect(name);
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[AreaEffectSpawner.DestroyEffect]");
		}
	}
}
