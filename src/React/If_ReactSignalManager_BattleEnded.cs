/*
 * Turns ReactSignalManager.BattleEnded() into a React condition node, calling it on
 * ReflectedObject at each evaluation and returning its result.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Entities;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "ReactSignalManager/If/BattleEnded")]
	[System.Serializable]
	public class If_ReactSignalManager_BattleEnded : IfBase<ReactSignalManager> {

		public override string ReflectedMethodName { get { return "BattleEnded"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.BattleEnded();
		}
		
		public override string ToString ()
		{
			// Appends " [ReactSignalManager.BattleEnded]" to the base text.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "ReactSignalManager", "BattleEnded");
		}
		
	}
}
