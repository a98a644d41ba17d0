/*
 * Condition node that asks the reflected WinConditionChecker AllEnemyUnitsDead on each check and
 * returns its answer directly.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;



	[Serializable]
	[ReactNode(true, null, path = "WinConditionChecker/Condition/AllEnemyUnitsDead")]
	public class Condition_WinConditionChecker_AllEnemyUnitsDead : Condition<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Utils.WinConditionChecker>
	{
		/// <summary>
		/// Matches both the node path's last segment and the method invoked in ConditionCheck.
		/// </summary>
		public override string ReflectedMethodName
		{
			get
			{
				return "AllEnemyUnitsDead";
			}
		}

		protected override bool ConditionCheck()
		{
			return ReflectedObject.AllEnemyUnitsDead();
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[WinConditionChecker.AllEnemyUnitsDead]");
		}
	}
}
