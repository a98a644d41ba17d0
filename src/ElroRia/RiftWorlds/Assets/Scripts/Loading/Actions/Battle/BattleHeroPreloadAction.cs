/*
 * Collects the config ids of every hero that may appear in the coming battle and queues one
 * HeroPreloadAction per distinct id, then starts them all through the composite base. Outside the
 * playground, enemies are chosen by battle nature (wave enemies plus tutorial helpers against the
 * AI, the opponent's team against a player), and the player's own heroes are then added. Each Add
 * method writes into one shared HashSet, so a config id found by several sources is preloaded
 * once. In the playground the set stays empty, so the action completes at once.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services.Externals.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Model;

namespace ElroRia.RiftWorlds.Assets.Scripts.Loading.Actions.Battle
{
	public class BattleHeroPreloadAction : ScenePreloadActionComposite
	{
		public BattleHeroPreloadAction()
		{
			//Intentionally Blank
		}

		protected override void DoLoad()
		{
			// Deduplicates ids: enemies with config ids 5, 5 and 7 yield two child actions, not
			// three.
			var configIds = new HashSet<int>();
			PlaygroundModel playgroundModel = ModelRegistry.Get<PlaygroundModel>();
			if (!playgroundModel.IsInPlayground)
			{
				BattleModel battleModel = ModelRegistry.Get<BattleModel>();
				switch (battleModel.BattleNature)
				{
					case BattleNatures.AgainstAI:
					{
						AddPvEEnemies(configIds);
						AddTutorialHelpers(configIds);
						break;
					}
					case BattleNatures.AgainstPlayer:
						AddPvPEnemies(configIds);
						break;
					default:
						Log.Warning(LogCategory.Battle, 2, "Unhandled battle nature in BattleScenePreloadAction! Some assets may not be correctly preloaded!");
						break;
				}
				// Runs for every battle nature, including the unhandled default case.
				AddPlayerHeroes(configIds);
			}

			foreach (var configId in configIds)
			{
				// Children must be added before base.DoLoad, which starts only the actions already
				// in the list.
				AddAction(new HeroPreloadAction(configId));
			}
			base.DoLoad();
		}

		private void AddTutorialHelpers(HashSet<int> configIds)
		{
			BattleModel battleModel = ModelRegistry.Get<BattleModel>();
			TutorialConfigurationService tutorialConfigurationService = ServiceRegistry.Get<TutorialConfigurationService>();
			// Helpers come from the tutorial configuration only when the current battle id is a
			// tutorial battle; otherwise nothing is added.
			if (tutorialConfigurationService.IsTutorialBattle(battleModel.Battle.Id))
			{
				var waves = Communication.Manage.ExternalDependenciesRegistry.Get<ITutorialConfigurationProvider>().GetTutorialConfiguration().Waves;
				for (int i = 0; i < waves.Length; i++)
				{
					var helpers = waves[i].Helpers;
					for (int j = 0; j < helpers.Length; j++)
					{
						configIds.Add(helpers[j].ConfigurationId);
					}
				}
			}
		}

		private void AddPlayerHeroes(HashSet<int> configIds)
		{
			TutorialModel tutorialModel = ModelRegistry.Get<TutorialModel>();
			// Once the StartingGear tutorial is finished, only heroes placed in the saved grid
			// layout are preloaded; before that the whole team is.
			if (tutorialModel.IsTutorialFinished(RiftWorldsClient.Tutorial.Enums.TutorialGroups.StartingGear))
			{
				AddOnlySavedGridHeroes(configIds);
			}
			else
			{
				AddAllPlayerTeamHeroes(configIds);
			}
		}

		private void AddOnlySavedGridHeroes(HashSet<int> configIds)
		{
			RiftWorldsClient.Battlefield.Services.GridPersistenceService gridPersistenceService = ServiceRegistry.Get<RiftWorldsClient.Battlefield.Services.GridPersistenceService>();
			RiftWorldsClient.Battlefield.VOs.GridSavedZoneConfigurationVO layout = gridPersistenceService.GetCurrentTeamSavedLayout();
			// No saved layout, or an empty one, adds no player heroes at all.
			if (layout == null || layout.SavedZones.Count == 0)
			{
				return;
			}

			int playerTeamId = ModelRegistry.Get<BattleModel>().PlayerTeamId;
			var heroes = ServiceRegistry.Get<RiftWorldsClient.Hero.Service.HeroService>().GetPlayerTeamHeroes(playerTeamId);
			for (int i = 0; i < heroes.Count; i++)
			{
				RiftWorldsClient.Hero.VOs.HeroVO heroVO = heroes[i];
				for (int j = 0; j < layout.SavedZones.Count; j++)
				{
					RiftWorldsClient.Battlefield.VOs.GridSavedZoneVO gridSavedZoneVO = layout.SavedZones[j];
					// A hero is added when any saved zone holds its id; the break stops after the
					// first match.
					if (gridSavedZoneVO.HeroId == heroVO.Id)
					{
						configIds.Add(heroVO.ConfigId);
						break;
					}
				}
			}
		}

		private void AddAllPlayerTeamHeroes(HashSet<int> configIds)
		{
			int playerTeamId = ModelRegistry.Get<BattleModel>().PlayerTeamId;
			var heroes = ServiceRegistry.Get<RiftWorldsClient.Hero.Service.HeroService>().GetPlayerTeamHeroes(playerTeamId);
			for (int i = 0; i < heroes.Count; i++)
			{
				configIds.Add(heroes[i].ConfigId);
			}
		}

		private void AddPvPEnemies(HashSet<int> configIds)
		{
			PvPRuntimeModel pvPRuntimeModel = ModelRegistry.Get<PvPRuntimeModel>();
			RiftWorldsClient.Team.VOs.TeamVO teamVO = ServiceRegistry.Get<RiftWorldsClient.PvP.Service.PvPService>().GetOpponentTeam();
			// Without an opponent team no enemy heroes are added; the error is logged and loading
			// continues.
			if (teamVO == null)
			{
				Log.Error(LogCategory.Combat, 1, "Unable to find PvP team in BattleHeroPreloadAction : " + pvPRuntimeModel);
			}
			else
			{
				var heroService = ServiceRegistry.Get<RiftWorldsClient.Hero.Service.HeroService>();
				for (int i = 0; i < teamVO.HeroIds.Count; i++)
				{
					RiftWorldsClient.Hero.VOs.HeroVO heroVO = heroService.GetPlayerHero(pvPRuntimeModel.OpponentId, teamVO.HeroIds[i]);
					// A hero id the opponent does not own is logged and skipped, so the rest of
					// the team still loads.
					if (heroVO == null)
					{
						Log.Error(LogCategory.Combat, 1, "Cannot find hero " + teamVO.HeroIds[i] + " belonging to player " + pvPRuntimeModel.OpponentId);
					}
					else
					{
						configIds.Add(heroVO.ConfigId);
					}
				}
			}
		}

		private void AddPvEEnemies(HashSet<int> configIds)
		{
			WaveModel waveModel = ModelRegistry.Get<WaveModel>();
			// Every enemy of every wave is added, not only the first wave's.
			for (int i = 0; i < waveModel.Waves.Count; i++)
			{
				IWaveEntity waveEntity = waveModel.Waves[i];
				for (int j = 0; j < waveEntity.Enemies.Count; j++)
				{
					IBattleUnitEntity enemy = waveEntity.Enemies[j];
					configIds.Add(enemy.ConfigurationId);
				}
			}
		}
	}
}
