/*
 * Wraps a call to TriggerEnd on a ReactTrigger as a serializable React node, forwarding the
 * triggerTag string set on the node.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;


	[System.Serializable]
	[ReactNode(true, null, path="Triggers/ReactTrigger/Function/TriggerEnd")]
	public class Function_ReactTrigger_TriggerEnd : Function<ReactTrigger>
	{
		[ReactVar(false)]
		public string triggerTag;

		public Function_ReactTrigger_TriggerEnd(){}

		public override string ReflectedMethodName {
			get {
				return "TriggerEnd";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.TriggerEnd(triggerTag);
		}

		public override string ToString()
		{
			// Yields the base text followed by " [ReactTrigger.TriggerEnd]", so logs name the
			// wrapped call.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "ReactTrigger", ReflectedMethodName);
		}
	}
}
