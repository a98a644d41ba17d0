/*
 * Decides when the camera cuts to a battle actor and which attachment it frames, and reports each
 * cut through ActorCut with the target transform, the duration and a force flag. ClearActors must
 * create the dictionary before IncludeActor registers actors by InGameId. A cut sets
 * waitForFinishedCut, which blocks later non-forced cuts until FinishCut is called. Automatic cuts
 * also need cutting enabled in CameraService and the left team's health between 20% and 80%.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.CoreLoop.Camera;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.AI
{
	public class CameraTriggerAI : MonoBehaviour
	{
		private const float teamHealthMinThresholdForCuts = 0.2f;
		private const float teamHealthMaxThresholdForCuts = 0.8f;
		
		/// <summary>
		/// Null until ClearActors runs; IncludeActor throws on a duplicate InGameId.
		/// </summary>
		private Dictionary<int, CameraAIActor> Actors;

		public event Action<Transform, float, bool> ActorCut;

		private bool waitForFinishedCut;
		
		private CameraAIAttachment lastAiAttachment;

		public void ClearActors()
		{
			Actors = new Dictionary<int, CameraAIActor>();
		}

		public CameraAIActor GetCameraAIActor(int inGameId)
		{
			CameraAIActor actor = null;
			if (!Actors.TryGetValue(inGameId, out actor))
			{
				Log.Warning(LogCategory.BUG, 5, "No camera ai actor found for the actor ingameid \"" + inGameId + "\".");
			}
			return actor;
		}

		public void IncludeActor(int inGameId, List<CameraAIAttachment> cameraAttachements)
		{
			var actor = new CameraAIActor(cameraAttachements);
			Actors.Add(inGameId, actor);
		}

		public void ExcludeActor(int inGameId)
		{
			if(Actors.ContainsKey(inGameId))
			{
				Actors.Remove(inGameId);
			}
		}

		public void TriggerActor(int inGameId, float duration)
		{
			// An automatic cut needs cutting enabled, no pending cut and at least one ActorCut
			// subscriber.
			bool cameraCutEnabled = ServiceRegistry.Get<CameraService>().IsCuttingEnabled();
			if (!cameraCutEnabled || waitForFinishedCut || ActorCut == null)
			{
				return;
			}

			if (SkipCameraCutTeamHealth())
			{
				return;
			}

			var actor = GetCameraAIActor(inGameId);
			if (actor == null)
			{
				return;
			}
			// The camera target switches to this actor even when no cut follows below.
			CameraTargetingComponent.Instance.CurrentTargetId = inGameId;

			var cameraAIAttachment = actor.GetNextCameraCut();
			if (cameraAIAttachment == null)
			{
				return;
			}
			// Zeroing the picked priority makes each attachment come up once per round.
			cameraAIAttachment.Priority = 0;

			// Picking the previous attachment again produces no cut, but its priority has already
			// been spent.
			if (cameraAIAttachment == lastAiAttachment)
			{
				return;
			}

			waitForFinishedCut = true;
			lastAiAttachment = cameraAIAttachment;
			ActorCut(cameraAIAttachment.Transform, duration, false);
		}

		/// <summary>
		/// Cuts to a named bone. Without force, cutting must be enabled, no cut may be pending and
		/// priority must be above 0; force skips these checks and is passed on to ActorCut. Team
		/// health and lastAiAttachment play no part here.
		/// </summary>
		public void TriggerActor(int inGameId, string boneName, int priority, float duration, bool force)
		{
			if (!force)
			{
				bool cameraCutEnabled = ServiceRegistry.Get<CameraService>().IsCuttingEnabled();
				if (!cameraCutEnabled || waitForFinishedCut)
				{
					return;
				}
			}

			var actor = GetCameraAIActor(inGameId);
			if (actor != null && ActorCut != null)
			{
				if (priority <= 0 && !force)
				{
					return;
				}

				var boneTransform = actor.GetAttachmentTransform(boneName);
				if (boneTransform != null)
				{
					waitForFinishedCut = true;
					ActorCut(actor.GetAttachmentTransform(boneName), duration, force);
				}
				else
				{
					Log.Warning(LogCategory.AI, 3, "cant find bone for camera cut: " + boneName);
				}
			}
		}

		/// <summary>
		/// Must be called when a cut ends, or every later non-forced TriggerActor returns early.
		/// </summary>
		public void FinishCut()
		{
			waitForFinishedCut = false;
		}

		private bool SkipCameraCutAngle(Transform boneTransform)
		{
			Levels.PathsConfiguration pathsConfiguration = BattleFieldScene.Current.PathsConfiguration;

			Vector3 cameraCutDirection = Vector3.Cross(pathsConfiguration.GetBattleFieldForward(), Vector3.up);
			Vector3 boneForward = Quaternion.Euler(0, -90, 0) * boneTransform.forward;
			float angle = Vector3.Dot(cameraCutDirection, boneForward);

			return angle < 0;
		}

		private bool SkipCameraCutTeamHealth()
		{
			int teamMaxHp = ServiceRegistry.Get<BattleService>().GetTotalTeamHp(Teams.LEFT);
			int teamCurrentHp = ServiceRegistry.Get<BattleService>().GetCurrentTeamHp(Teams.LEFT);

			// Uses float division: 500 of 1000 HP gives 0.5 and allows cuts, while 900 of 1000
			// gives 0.9 and 100 of 1000 gives 0.1, and both skip them.
			float teamHealthPercentage = teamCurrentHp/(float)teamMaxHp;

			return teamHealthPercentage < teamHealthMinThresholdForCuts || teamHealthPercentage > teamHealthMaxThresholdForCuts;
		}
	}
}
