/*
 * Keeps one pooled health bar per spawned hero, keyed by in-game id, and shows or hides the whole
 * bar layer to match battle state. OnEnable subscribes to spawn, removal, health, death, phase,
 * pause, ultimate and camera signals, and OnDisable removes the same handlers. Each spawned hero
 * gets a bar parented to the view's canvas and filled from the hero's data. Health changes rescale
 * the bar's fill, and removal or death returns the bar to the pool and drops its key. Visibility
 * is recomputed from shared models and services whenever a phase, pause, ultimate or camera change
 * arrives.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Signals;
using System.Collections.Generic;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Controller;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.HealthBars
{
		/// <summary>
		/// Model carrying one settable fight-phase flag, given at construction.
		/// </summary>
		public class HealthBarModeModel : BaseModel
		{
			public HealthBarModeModel(bool fightPhase)
			{
				FightPhase = fightPhase;
			}
			
			public bool FightPhase { get; set; }
		}

		public class HealthBarsMediator : MonoBehaviour
		{
			/// <summary>
			/// Found among the children in Awake; every bar is parented to its UICanvas, and
			/// visibility is switched by activating or deactivating its GameObject.
			/// </summary>
			private HealthBarsView healthBarsView;
			/// <summary>
			/// Template that is spawned through the pooling extension, once per hero.
			/// </summary>
			[SerializeField] private HealthBarController HealthBarPrefab;
			
			/// <summary>
			/// Maps a hero's in-game id to its bar. Add throws on a duplicate id, so a hero must be
			/// removed or killed before a hero with the same id is spawned again.
			/// </summary>
			private Dictionary<int, HealthBarController> healthBars = new Dictionary<int, HealthBarController>();
			

			/// <summary>
			/// Every listener added here has a matching removal in OnDisable. A subscription added
			/// here without a matching removal there would keep firing on a disabled object.
			/// </summary>
			public void OnEnable()
			{
				SignalRegistry<InternalList<SpawnZoneVO>>
					.Get<HeroSpawnedSignal>().AddListener(CreateHealthBars);
				SignalRegistry<HeroIdVO>
					.Get<HeroRemovedSignal>().AddListener(RemoveHealthBars);
				SignalRegistry<HeroHealthChangedVO>
					.Get<HeroHealthChangedSignal>().AddListener(OnHeroHealthChanged);
				SignalRegistry<HeroHealthChangedVO>
					.Get<HeroDiedSignal>()
					.AddListener(OnHeroDied);
				SignalRegistry.Get<BattleStartSuccessSignal>().AddListener(OnBattleStart);
				SignalRegistry.Get<StartNextWaveSignal>().AddListener(OnNextWaveStarted);
				SignalRegistry<IReactSkillEntity>.Get<UltimateSkillActivatedSignal>().AddListener(OnUltimateStarted);
				SignalRegistry<IReactSkillEntity>.Get<UltimateSkillFinishedSignal>().AddListener(OnUltimateEnded);
				SignalRegistry.Get<BattlePausedSignal>().AddListener(OnPause);
				SignalRegistry.Get<BattleUnpausedSignal>().AddListener(OnUnPause);
				// The signal passes the new mode, but UpdateHealthbarVisibility reads the active
				// mode from CameraModel instead of from this argument.
				SignalRegistry<CameraMode>.Get<ToggleCameraSignal>().AddListener(UpdateHealthbarVisibility);
			}

			/// <summary>
			/// Awake runs before OnEnable, so healthBarsView is set before any signal handler can
			/// use it.
			/// </summary>
			private void Awake()
			{
				healthBarsView = gameObject.GetComponentInChildren<HealthBarsView>();
			}

			public void OnDisable()
			{
				SignalRegistry<HeroIdVO>
					.Get<HeroRemovedSignal>().RemoveListener(RemoveHealthBars);
				SignalRegistry<InternalList<SpawnZoneVO>>
					.Get<HeroSpawnedSignal>().RemoveListener(CreateHealthBars);
				SignalRegistry<HeroHealthChangedVO>
					.Get<HeroHealthChangedSignal>().RemoveListener(OnHeroHealthChanged);
				SignalRegistry<HeroHealthChangedVO>
					.Get<HeroDiedSignal>()
					.RemoveListener(OnHeroDied);
				SignalRegistry.Get<BattleStartSuccessSignal>().RemoveListener(OnBattleStart);
				SignalRegistry.Get<StartNextWaveSignal>().RemoveListener(OnNextWaveStarted);
				SignalRegistry<IReactSkillEntity>.Get<UltimateSkillActivatedSignal>().RemoveListener(OnUltimateStarted);
				SignalRegistry<IReactSkillEntity>.Get<UltimateSkillFinishedSignal>().RemoveListener(OnUltimateEnded);
				SignalRegistry.Get<BattlePausedSignal>().RemoveListener(OnPause);
				SignalRegistry.Get<BattleUnpausedSignal>().RemoveListener(OnUnPause);
				SignalRegistry<CameraMode>.Get<ToggleCameraSignal>().RemoveListener(UpdateHealthbarVisibility);
			}

			/// <summary>
			/// Switches every existing bar to its fight display, then re-evaluates visibility
			/// because the battle phase has changed.
			/// </summary>
			private void OnBattleStart()
			{
				foreach (var healthBar in healthBars.Values)
				{
					healthBar.SetFightPhase();
				}
				UpdateHealthbarVisibility();
			}

			/// <summary>
			/// Puts every bar back into drop display for the coming wave, then re-evaluates
			/// visibility.
			/// </summary>
			private void OnNextWaveStarted()
			{
				foreach (var healthBar in healthBars.Values)
				{
					healthBar.SetDropPhase();
				}
				UpdateHealthbarVisibility();
			}

			private void CreateHealthBars(InternalList<SpawnZoneVO> heroes)
			{
				for (int i = 0; i < heroes.Count; i++)
				{
					CreateHeroHealthBar(heroes[i]);
				}
			}

			/// <summary>
			/// &amp;&amp; binds tighter than ||, so bars always show in the SIMULATE phase. Outside
			/// it, they show only when the camera is not STATIC, the battle is not paused and no
			/// ultimate is running. For example, a non-SIMULATE phase with a moving camera and a
			/// pause gives false, while SIMULATE with a pause gives true. The default value lets
			/// the phase and pause handlers call this with no argument.
			/// </summary>
			private void UpdateHealthbarVisibility(CameraMode cameraMode = CameraMode.STATIC)
			{
				var isSimulation = ModelRegistry.Get<BattleModel>().Phase == BattlePhases.SIMULATE;
				var allowedInCameraMode = ModelRegistry.Get<CameraModel>().ActiveMode != CameraMode.STATIC;
				var isBattlePaused = ExternalDependenciesRegistry.Get<ITimeScaleProvider>().IsPaused();
				var isUltimateRunning = ServiceRegistry.Get<UltimateSkillService>().IsUltimateSkillRunning();
				var activeHealthbars = isSimulation || allowedInCameraMode && !isBattlePaused && !isUltimateRunning;
				healthBarsView.gameObject.SetActive(activeHealthbars);
			}

			/// <summary>
			/// Reads the display data and the battle entity for the same id from HeroSpawnService,
			/// then builds and registers one bar.
			/// </summary>
			private void CreateHeroHealthBar(SpawnZoneVO heroSpawned)
			{
				HeroSpawnService heroSpawnService = ServiceRegistry.Get<HeroSpawnService>();
				IHeroHealthBarData heroHealthBarData = heroSpawnService.GetHero<IHeroHealthBarData>(heroSpawned.InGameId);
				HealthBarController hpbar = HealthBarPrefab.Spawn<HealthBarController>();
				// Passing false keeps the prefab's local layout relative to the canvas instead of
				// preserving its world position.
				hpbar.transform.SetParent(healthBarsView.UICanvas, false);

				hpbar.SetRenderCanvas(healthBarsView.UICanvas.GetComponent<Canvas>());

				hpbar.SetStars(heroHealthBarData.StarValue);
				hpbar.SetLevel(heroHealthBarData.Level);
				hpbar.SetLeader(heroHealthBarData.IsLeader);

				IBattleHeroEntity hero = heroSpawnService.GetHero<IBattleHeroEntity>(heroSpawned.InGameId);

				// Ties the bar to the hero entity, offset by HealthBarPosition converted to a
				// Unity vector.
				hpbar.AttachToBattleModel(hero, heroHealthBarData.HealthBarPosition.ToVector3());
				hpbar.SetTeam(heroHealthBarData.Team);

				// Keyed by the id from the health bar data; the other handlers look up with the id
				// from their signal's VO.
				healthBars.Add(heroHealthBarData.InGameId, hpbar);
			}
			
			private void RemoveHealthBars(HeroIdVO vo)
			{
				RemoveHeroHealthBar(vo);
			}
			
			private void RemoveHeroHealthBar(HeroIdVO heroProgressAndState)
			{
				HealthBarController value;
				// An id with no bar is ignored, so a removal that arrives after the death handler
				// has already dropped the bar does nothing.
				if (healthBars.TryGetValue(heroProgressAndState.InGameId, out value))
				{
					value.gameObject.Recycle();
					healthBars.Remove(heroProgressAndState.InGameId);
				}
			}

			private void OnHeroHealthChanged(HeroHealthChangedVO vo)
			{
				ITarget heroData = ServiceRegistry.Get<HeroSpawnService>().GetHero<ITarget>(vo.TargetIngameId);
				if (healthBars.ContainsKey(vo.TargetIngameId))
				{
					// Fill is Health divided by BaseHealth, with the cast making the division
					// floating point; for example, 150 of 600 gives 0.25.
					healthBars[vo.TargetIngameId].SetHealthPercental(heroData.Health / (float)heroData.BaseHealth);
				}
			}

			private void OnHeroDied(HeroHealthChangedVO vo)
			{
				if (healthBars.ContainsKey(vo.TargetIngameId))
				{
					// Death returns the bar with DestroyPooled, while removal uses Recycle; both
					// then drop the key so later signals for this id are ignored.
					healthBars[vo.TargetIngameId].gameObject.DestroyPooled();
					healthBars.Remove(vo.TargetIngameId);
				}
			}

			private void OnPause()
			{
				UpdateHealthbarVisibility();
			}

			private void OnUnPause()
			{
				UpdateHealthbarVisibility();
			}

			/// <summary>
			/// Hides the layer at once without checking other state; the end handler re-evaluates
			/// the full visibility rule.
			/// </summary>
			private void OnUltimateStarted(IReactSkillEntity skill)
			{
				healthBarsView.gameObject.SetActive(false);
			}

			private void OnUltimateEnded(IReactSkillEntity skill)
			{
				UpdateHealthbarVisibility();
			}
		}
}
