/*
 * Exposes EffectSpawner.DestroyAllEffects as a React function node with no inputs; ExecuteFunction
 * calls ReflectedObject.DestroyAllEffects without arguments.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Effect/EffectSpawner/Function/DestroyAllEffects")]
	public class Function_EffectSpawner_DestroyAllEffects : Function<EffectSpawner>
	{
		public override string ReflectedMethodName
		{
			get { return "DestroyAllEffects"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.DestroyAllEffects();
		}
		
		public override string ToString()
		{
			// The format string has no placeholders, so this adds the bracketed label unchanged
			// after a space.
			return base.ToString() 
				+ " " + string.Format("[EffectSpawner.DestroyAllEffects]"
			);
		}
	}
}
