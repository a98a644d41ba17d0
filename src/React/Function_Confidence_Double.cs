/*
 * Exposes Confidence.Double as a React function node with no inputs, listed under the
 * Memory/Confidence path; each execution calls ReflectedObject.Double.
 */
using System;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path = "Memory/Confidence/Function/Double")]
	public class Function_Confidence_Double : Function<Confidence>
	{
		public override string ReflectedMethodName
		{
			get { return "Double"; }
		}

		protected override void ExecuteFunction()
		{
			this.ReflectedObject.Double();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[Confidence.Double]");
		}
	}
}
