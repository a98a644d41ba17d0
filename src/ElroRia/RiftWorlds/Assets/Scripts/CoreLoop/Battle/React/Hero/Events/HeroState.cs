/*
 * Lets React graphs wait on, test and set reactData.Hero.HeroBattleVO.State. The two waiting
 * methods are coroutines that yield Continue while they wait and end with Success or Failure.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.General.ReactAssets.Events;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Network;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Tracking;
using ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events {
	[ReactExpose("Hero/Events/")]
	public class HeroState : ReactBehaviour {
		public IEnumerator<NodeResult> WaitForState(UnitStates state) {
			// The state is checked before the first yield, so a hero already in the requested
			// state yields Success at once.
			while (reactData.Hero.HeroBattleVO.State != state) {
				yield return NodeResult.Continue;
			}
			yield return NodeResult.Success;
		}
		
		public IEnumerator<NodeResult> WaitForStateEnd(UnitStates state) {
			// Waiting for the end of a state the hero is not in fails at once instead of
			// succeeding.
			if (reactData.Hero.HeroBattleVO.State != state) {
				yield return NodeResult.Failure;
			} else {
				while (reactData.Hero.HeroBattleVO.State == state) {
					yield return NodeResult.Continue;
				}
				yield return NodeResult.Success;
			}
		}

		public bool CheckState(UnitStates state) {
			return reactData.Hero.HeroBattleVO.State == state;
		}

		public void SetState(UnitStates state) {
			reactData.Hero.HeroBattleVO.State = state;
		}
		
	}
}
