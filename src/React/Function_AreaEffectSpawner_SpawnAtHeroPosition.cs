/*
 * Function node that calls AreaEffectSpawner.SpawnAtHeroPosition with five node-stored settings
 * when executed. It takes no bone name, unlike the bone-based spawn nodes.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;



	[Serializable]
	[ReactNode(true, null, path = "Effect/AreaEffectSpawner/Function/SpawnAtHeroPosition")]
	public class Function_AreaEffectSpawner_SpawnAtHeroPosition : Function<AreaEffectSpawner>
	{
		[ReactVar(false), EffectReference]
		public string effectName;
		[ReactVar(false)]
		public string label;
		/// <summary>
		/// Vector3 field; left unset it is (0, 0, 0).
		/// </summary>
		[ReactVar(false)]
		public Vector3 offset;
		/// <summary>
		/// Takes the stick-to-bone slot of the bone-based nodes.
		/// </summary>
		[ReactVar(false)]
		public bool stickToHero;
		[ReactVar(false)]
		public bool requiresLivingTarget;

		public override string ReflectedMethodName
		{
			get
			{
				return "SpawnAtHeroPosition";
			}
		}

		/// <summary>
		/// Argument order is effectName, label, offset, stickToHero, requiresLivingTarget.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.SpawnAtHeroPosition(effectName, label, offset, stickToHero, requiresLivingTarget);
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[AreaEffectSpawner.SpawnAtHeroPosition]");
		}
	}
}
