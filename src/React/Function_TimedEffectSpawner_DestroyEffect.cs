/*
 * Serializable React node that calls DestroyEffect on its TimedEffectSpawner, passing the name
 * string set on the node.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;


	[System.Serializable]
	[ReactNode(true, null, path="Effect/TimedEffectSpawner/Function/DestroyEffect")]
	public class Function_TimedEffectSpawner_DestroyEffect : Function<TimedEffectSpawner>
	{
		/// <summary>
		/// Forwarded as is; nothing here checks it for null or empty before the call.
		/// </summary>
		[ReactVar(false)]
		public string name;

		public Function_TimedEffectSpawner_DestroyEffect(){}

		public override string ReflectedMethodName {
			get {
				return "DestroyEffect";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.DestroyEffect(name);
		}

		public override string ToString()
		{
			// Appends " [TimedEffectSpawner.DestroyEffect]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "TimedEffectSpawner", ReflectedMethodName);
		}
	}
}
