/*
 * Exposes Confidence.Decrease as a React function node with no inputs, listed under the
 * Memory/Confidence path; each execution calls ReflectedObject.Decrease.
 */
using System;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path = "Memory/Confidence/Function/Decrease")]
	public class Function_Confidence_Decrease : Function<Confidence>
	{
		public override string ReflectedMethodName
		{
			get { return "Decrease"; }
		}

		protected override void ExecuteFunction()
		{
			this.ReflectedObject.Decrease();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[Confidence.Decrease]");
		}
	}
}
