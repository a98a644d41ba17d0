/*
 * React condition node forwarding Navigation.AmIStuck() on the Navigation held as ReflectedObject.
 */
using System;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Navigation/If/AmIStuck")]
	[System.Serializable]
	public class If_Navigation_AmIStuck : IfBase<Navigation> {

		public override string ReflectedMethodName { get { return "AmIStuck"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.AmIStuck();
		}
		
		public override string ToString ()
		{
			// Appends " [Navigation.AmIStuck]" to the base text.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "Navigation", "AmIStuck");
		}
		
	}
}
