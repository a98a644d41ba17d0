/*
 * Plays the end of a battle in slow motion. On a battle-end signal it sets the time scale to the
 * configured end-battle modifier, then accelerates it each frame. Once the scale reaches 1, it
 * dispatches BattleEndSuccessSignal with the winning team. A stop signal cancels this and resets
 * the time scale. Listeners are attached in OnEnable and removed in OnDisable.
 */
#region

using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using UnityEngine;

#endregion

namespace ElroRia.RiftWorlds.CoreLoop.Battle.Controller
{
	public class EndOfBattleController : MonoBehaviour
	{
		private const float updateSpeed = 0.1f;

		private const float endTimeScale = 1f;

		private float currentTimeSpeed;

		private float currentupdateSpeed;

		private bool executingEndOfBattle;

		private Teams winningTeam;

		private void OnEnable()
		{
			SignalRegistry<Teams>.Get<BattleEndSignal>().AddListener(OnBattleEnd);
			SignalRegistry.Get<StopBattleSignal>().AddListener(OnBattleStop);
		}

		private void OnDisable()
		{
			SignalRegistry<Teams>.Get<BattleEndSignal>().RemoveListener(OnBattleEnd);
			SignalRegistry.Get<StopBattleSignal>().RemoveListener(OnBattleStop);
		}

		private void OnBattleEnd(Teams team)
		{
			executingEndOfBattle = true;
			winningTeam = team;
			// Restarts the ramp from zero growth for each battle end.
			currentupdateSpeed = 0f;
			var timeScaleProvider = ExternalDependenciesRegistry.Get<ITimeScaleProvider>();
			currentTimeSpeed = ExternalDependenciesRegistry.Get<IBattleSystemConfigurationProvider>().GetEndBattleSpeedModifier();
			timeScaleProvider.SetTimeScale(currentTimeSpeed);
		}

		private void OnBattleStop()
		{
			executingEndOfBattle = false;
			var timeScaleProvider = ExternalDependenciesRegistry.Get<ITimeScaleProvider>();
			timeScaleProvider.ResetTimeScale();
		}

		private void Update()
		{
			if (!executingEndOfBattle)
			{
				return;
			}

			var timeScaleProvider = ExternalDependenciesRegistry.Get<ITimeScaleProvider>();

			// The frame that dispatches still runs the ramp below once more, so the last scale set
			// can be slightly above 1.
			if (currentTimeSpeed >= endTimeScale)
			{
				executingEndOfBattle = false;
				SignalRegistry<Teams>.Get<BattleEndSuccessSignal>().Dispatch(winningTeam);
			}

			// The ramp uses Time.deltaTime multiplied by the provider's inverse time scale.
			var deltaTime = Time.deltaTime * timeScaleProvider.GetInversedTimeScale(false);

			// Growth rises by 0.1 per second, so the scale climbs by about 0.05·t²; going from 0.2
			// to 1 takes roughly 4 seconds of this adjusted time.
			currentupdateSpeed += updateSpeed * deltaTime;
			currentTimeSpeed += currentupdateSpeed * deltaTime;
			timeScaleProvider.SetTimeScale(currentTimeSpeed);
		}
	}
}
