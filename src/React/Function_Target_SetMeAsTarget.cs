/*
 * Parameterless React node that calls SetMeAsTarget on a Target object when executed, listed under
 * the Target menu path.
 */
namespace React
{

	[System.Serializable]
	[ReactNode(true, null, path="Target/Function/SetMeAsTarget")]
	public class Function_Target_SetMeAsTarget : Function<Target>
	{
		public Function_Target_SetMeAsTarget(){}

		public override string ReflectedMethodName {
			get {
				return "SetMeAsTarget";
			}
		}

		protected override void ExecuteFunction()
		{
			// Takes no arguments; the node holds no settings.
			ReflectedObject.SetMeAsTarget();
		}

		public override string ToString()
		{
			// Appends " [Target.SetMeAsTarget]".
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Target", ReflectedMethodName);
		}
	}
}
