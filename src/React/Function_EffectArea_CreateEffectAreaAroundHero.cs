/*
 * Exposes EffectArea.CreateEffectAreaAroundHero as a React function node with two configured bool
 * inputs, which ExecuteFunction passes to ReflectedObject on each run.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Skill/EffectArea/Function/CreateEffectAreaAroundHero")]
	public class Function_EffectArea_CreateEffectAreaAroundHero : Function<EffectArea>
	{
		/// <summary>
		/// Both flags are public fields and default to false when not set, so an unconfigured node
		/// passes false, false.
		/// </summary>
		[ReactVar(false)]
		public bool affectsAllies;
		
		[ReactVar(false)]
		public bool affectsEnemies;

		public override string ReflectedMethodName
		{
			get { return "CreateEffectAreaAroundHero"; }
		}
		
		override protected void ExecuteFunction()
		{
			// Arguments are passed by position with affectsAllies first; swapping them here would
			// swap their roles in the callee.
			ReflectedObject.CreateEffectAreaAroundHero(affectsAllies, affectsEnemies);
		}
		
		public override string ToString()
		{
			return base.ToString() 
				+ " " + string.Format("[EffectArea.CreateEffectAreaAroundHero]"
			);
		}
	}
}
