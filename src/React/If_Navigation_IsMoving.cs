/*
 * Condition node that returns Navigation.IsMoving() for the current ReflectedObject.
 */
using System;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Navigation/If/IsMoving")]
	[System.Serializable]
	public class If_Navigation_IsMoving : IfBase<Navigation> {

		public override string ReflectedMethodName { get { return "IsMoving"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.IsMoving();
		}
		
		public override string ToString ()
		{
			// The text is the base output plus " [Navigation.IsMoving]".
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "Navigation", "IsMoving");
		}
		
	}
}
