/*
 * Parameterless React node that calls Reset on a Target object when executed, with no using
 * directive needed for Target.
 */
namespace React
{

	[System.Serializable]
	[ReactNode(true, null, path="Target/Function/Reset")]
	public class Function_Target_Reset : Function<Target>
	{
		public Function_Target_Reset(){}

		public override string ReflectedMethodName {
			get {
				return "Reset";
			}
		}

		protected override void ExecuteFunction()
		{
			// Takes no arguments.
			ReflectedObject.Reset();
		}

		public override string ToString()
		{
			// Appends " [Target.Reset]".
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Target", ReflectedMethodName);
		}
	}
}
