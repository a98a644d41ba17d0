/*
 * Parameterless React node that calls Cancel on its TimedEffectSpawner when executed, listed under
 * the Effect menu path.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;


	[System.Serializable]
	[ReactNode(true, null, path="Effect/TimedEffectSpawner/Function/Cancel")]
	public class Function_TimedEffectSpawner_Cancel : Function<TimedEffectSpawner>
	{
		public Function_TimedEffectSpawner_Cancel(){}

		public override string ReflectedMethodName {
			get {
				return "Cancel";
			}
		}

		protected override void ExecuteFunction()
		{
			// Takes no arguments; the node holds no settings.
			ReflectedObject.Cancel();
		}

		public override string ToString()
		{
			// Appends " [TimedEffectSpawner.Cancel]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "TimedEffectSpawner", ReflectedMethodName);
		}
	}
}
