/*
 * Exposes ReactSignalManager.BattleStarted() as a React condition. It is a separate query from
 * BattleEnded, and each node calls only its own method.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Entities;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "ReactSignalManager/If/BattleStarted")]
	[System.Serializable]
	public class If_ReactSignalManager_BattleStarted : IfBase<ReactSignalManager> {

		public override string ReflectedMethodName { get { return "BattleStarted"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.BattleStarted();
		}
		
		public override string ToString ()
		{
			// The text is the base output plus " [ReactSignalManager.BattleStarted]".
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "ReactSignalManager", "BattleStarted");
		}
		
	}
}
