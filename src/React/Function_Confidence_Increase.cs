/*
 * Exposes Confidence.Increase as a React function node with no inputs, listed under the
 * Memory/Confidence path; each execution calls ReflectedObject.Increase.
 */
using System;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path = "Memory/Confidence/Function/Increase")]
	public class Function_Confidence_Increase : Function<Confidence>
	{
		public override string ReflectedMethodName
		{
			get { return "Increase"; }
		}

		protected override void ExecuteFunction()
		{
			this.ReflectedObject.Increase();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[Confidence.Increase]");
		}
	}
}
