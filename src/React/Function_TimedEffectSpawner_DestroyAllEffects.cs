/*
 * Parameterless React node that calls DestroyAllEffects on its TimedEffectSpawner, unlike
 * DestroyEffect, which takes a name.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;


	[System.Serializable]
	[ReactNode(true, null, path="Effect/TimedEffectSpawner/Function/DestroyAllEffects")]
	public class Function_TimedEffectSpawner_DestroyAllEffects : Function<TimedEffectSpawner>
	{
		public Function_TimedEffectSpawner_DestroyAllEffects(){}

		public override string ReflectedMethodName {
			get {
				return "DestroyAllEffects";
			}
		}

		protected override void ExecuteFunction()
		{
			// Takes no arguments; the node holds no settings.
			ReflectedObject.DestroyAllEffects();
		}

		public override string ToString()
		{
			// Appends " [TimedEffectSpawner.DestroyAllEffects]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "TimedEffectSpawner", ReflectedMethodName);
		}
	}
}
