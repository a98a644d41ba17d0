/*
 * Exposes EffectSpawner.DestroyEffect as a React function node with one configured string input,
 * name, which is passed to ReflectedObject each time the node executes.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Effect/EffectSpawner/Function/DestroyEffect")]
	public class Function_EffectSpawner_DestroyEffect : Function<EffectSpawner>
	{
		/// <summary>
		/// Passed as is, with no null or empty check here; an unset string field is null by
		/// default.
		/// </summary>
		[ReactVar(false)]
		public string name;

		public override string ReflectedMethodName
		{
			get { return "DestroyEffect"; }
		}
		
		override protected void ExecuteFunction()
		{
			// The string does not show name, so nodes that target different effects print alike.
			ReflectedObject.DestroyEffect(name);
		}
		
		public override string ToString()
		{
			return base.ToString() 
				+ " " + string.Format("[EffectSpawner.DestroyEffect]"
			);
		}
	}
}
