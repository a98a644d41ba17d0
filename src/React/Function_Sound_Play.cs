/*
 * Serializable React node that calls Play on a React.Sound object with the name string set on the
 * node.
 */
namespace React
{

	[System.Serializable]
	[ReactNode(true, null, path="Sound/Function/Play")]
	public class Function_Sound_Play : Function<React.Sound>
	{
		[ReactVar(false)]
		public string name;

		public Function_Sound_Play(){}

		public override string ReflectedMethodName {
			get {
				return "Play";
			}
		}

		protected override void ExecuteFunction()
		{
			// The name is passed unchanged, with no check made here.
			ReflectedObject.Play(name);
		}

		public override string ToString()
		{
			// Appends " [Sound.Play]".
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Sound", ReflectedMethodName);
		}
	}
}
