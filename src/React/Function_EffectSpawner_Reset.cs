/*
 * Exposes EffectSpawner.Reset as a React function node with no inputs, passing each execution to
 * ReflectedObject.Reset.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Effect/EffectSpawner/Function/Reset")]
	public class Function_EffectSpawner_Reset : Function<EffectSpawner>
	{
		public override string ReflectedMethodName
		{
			// Matches the method name called in ExecuteFunction.
			get { return "Reset"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.Reset();
		}
		
		public override string ToString()
		{
			return base.ToString() 
				+ " " + string.Format("[EffectSpawner.Reset]"
			);
		}
	}
}
