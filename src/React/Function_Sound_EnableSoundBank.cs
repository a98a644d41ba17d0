/*
 * Serializable React node that calls EnableSoundBank on a React.Sound object, passing the node's
 * name string.
 */
namespace React
{

	[System.Serializable]
	[ReactNode(true, null, path="Sound/Function/EnableSoundBank")]
	public class Function_Sound_EnableSoundBank : Function<React.Sound>
	{
		/// <summary>
		/// Forwarded as is; nothing here checks it for null or empty.
		/// </summary>
		[ReactVar(false)]
		public string name;

		public Function_Sound_EnableSoundBank(){}

		public override string ReflectedMethodName {
			get {
				return "EnableSoundBank";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.EnableSoundBank(name);
		}

		public override string ToString()
		{
			// Appends " [Sound.EnableSoundBank]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Sound", ReflectedMethodName);
		}
	}
}
