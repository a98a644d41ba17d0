/*
 * Makes MarkovModel.NextProbableStateIs(StateSpace) a React condition, passing the node's key
 * field and returning the model's verdict unchanged.
 */
using System;
using React;
using React.AI;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "AI/MarkovModel/If/NextProbableStateIs")]
	[System.Serializable]
	public class If_MarkovModel_NextProbableStateIs : IfBase<React.AI.MarkovModel>
	{

		public override string ReflectedMethodName { get { return "NextProbableStateIs"; } }

		/// <summary>
		/// The StateSpace value handed to NextProbableStateIs; each node instance stores its own.
		/// </summary>
		[ReactVar(false)]
		public StateSpace key;

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.NextProbableStateIs(key);
		}
		
		public override string ToString ()
		{
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "MarkovModel", "NextProbableStateIs");
		}
		
	}
}
