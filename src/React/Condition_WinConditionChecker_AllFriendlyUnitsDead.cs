/*
 * Condition node that calls AllFriendlyUnitsDead on the reflected WinConditionChecker each time it
 * is checked and returns that boolean unchanged.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;



	[Serializable]
	[ReactNode(true, null, path = "WinConditionChecker/Condition/AllFriendlyUnitsDead")]
	public class Condition_WinConditionChecker_AllFriendlyUnitsDead : Condition<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Utils.WinConditionChecker>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "AllFriendlyUnitsDead";
			}
		}

		/// <summary>
		/// No state is kept between checks; every evaluation queries the checker anew.
		/// </summary>
		protected override bool ConditionCheck()
		{
			return ReflectedObject.AllFriendlyUnitsDead();
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[WinConditionChecker.AllFriendlyUnitsDead]");
		}
	}
}
