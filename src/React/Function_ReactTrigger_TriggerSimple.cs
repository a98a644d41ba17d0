/*
 * Exposes ReactTrigger.TriggerSimple as a serializable React node that passes its triggerTag field
 * through unchanged when the node executes.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;


	[System.Serializable]
	[ReactNode(true, null, path="Triggers/ReactTrigger/Function/TriggerSimple")]
	public class Function_ReactTrigger_TriggerSimple : Function<ReactTrigger>
	{
		[ReactVar(false)]
		public string triggerTag;

		public Function_ReactTrigger_TriggerSimple(){}

		public override string ReflectedMethodName {
			get {
				return "TriggerSimple";
			}
		}

		protected override void ExecuteFunction()
		{
			// The tag is forwarded as is; nothing here checks it for null or empty before the
			// call.
			ReflectedObject.TriggerSimple(triggerTag);
		}

		public override string ToString()
		{
			return base.ToString()+" "+string.Format("[{0}.{1}]", "ReactTrigger", ReflectedMethodName);
		}
	}
}
