/*
 * Serializable React node that, when executed, calls TriggerStart on its ReactTrigger with the
 * triggerTag value set on the node.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;


	[System.Serializable]
	[ReactNode(true, null, path="Triggers/ReactTrigger/Function/TriggerStart")]
	public class Function_ReactTrigger_TriggerStart : Function<ReactTrigger>
	{
		[ReactVar(false)]
		public string triggerTag;

		public Function_ReactTrigger_TriggerStart(){}

		public override string ReflectedMethodName {
			get {
				return "TriggerStart";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.TriggerStart(triggerTag);
		}

		public override string ToString()
		{
			// For this node the suffix is " [ReactTrigger.TriggerStart]", joined to the base text
			// by a space.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "ReactTrigger", ReflectedMethodName);
		}
	}
}
