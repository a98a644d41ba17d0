/*
 * Exposes Confidence.Halve as a React function node with no inputs, listed under the
 * Memory/Confidence path; each execution calls ReflectedObject.Halve.
 */
using System;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path = "Memory/Confidence/Function/Halve")]
	public class Function_Confidence_Halve : Function<Confidence>
	{
		public override string ReflectedMethodName
		{
			get { return "Halve"; }
		}

		protected override void ExecuteFunction()
		{
			this.ReflectedObject.Halve();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[Confidence.Halve]");
		}
	}
}
