/*
 * Exposes EffectSpawner.Cancel as a React function node with no inputs, under the
 * Effect/EffectSpawner path; each execution calls ReflectedObject.Cancel.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Effect/EffectSpawner/Function/Cancel")]
	public class Function_EffectSpawner_Cancel : Function<EffectSpawner>
	{
		public override string ReflectedMethodName
		{
			get { return "Cancel"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.Cancel();
		}
		
		public override string ToString()
		{
			// If the base text is "N", this gives "N [EffectSpawner.Cancel]".
			return base.ToString() 
				+ " " + string.Format("[EffectSpawner.Cancel]"
			);
		}
	}
}
