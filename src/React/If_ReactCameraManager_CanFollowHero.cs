/*
 * Exposes ReactCameraManager.CanFollowHero() as a React condition node, returning the camera
 * manager's answer unchanged each time it is evaluated.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Entities;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "ReactCameraManager/If/CanFollowHero")]
	[System.Serializable]
	public class If_ReactCameraManager_CanFollowHero : IfBase<ReactCameraManager> {

		public override string ReflectedMethodName { get { return "CanFollowHero"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.CanFollowHero();
		}
		
		public override string ToString ()
		{
			// Appends " [ReactCameraManager.CanFollowHero]" to the base text.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "ReactCameraManager", "CanFollowHero");
		}
		
	}
}
