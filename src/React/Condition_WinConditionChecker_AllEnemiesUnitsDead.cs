/*
 * Condition node whose check calls AllEnemyUnitsDead on the reflected WinConditionChecker and
 * returns the result, the same call the AllEnemyUnitsDead node makes.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;



	[Serializable]
	[ReactNode(true, null, path = "WinConditionChecker/Condition/AllEnemiesUnitsDead")]
	public class Condition_WinConditionChecker_AllEnemiesUnitsDead : Condition<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Utils.WinConditionChecker>
	{
		protected override bool ConditionCheck()
		{
			bool  flag_ = false;
			// The local simply carries the call's result out; any exception from the call
			// propagates to the caller.
			flag_ = ReflectedObject.AllEnemyUnitsDead();
			return flag_;
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[WinConditionChecker.AllEnemiesUnitsDead]");
		}
	}
}
