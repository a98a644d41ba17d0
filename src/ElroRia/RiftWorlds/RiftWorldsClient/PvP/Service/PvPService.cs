using System.Collections.Generic;
using System.Text.Json;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals.Flow;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Balancing;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Signals.Server;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service
{
    /// <summary>
    /// The player's PvP matches. Start (StartPvPMatchmakingSignal) opens the matchmaking popup when the
    /// player has the PvP energy a match costs; the popup asks for its data (PvPMatchmakingDataRequestSignal),
    /// upon which the server picks an opponent near the player's points and spends the energy. Once
    /// found, both leaders show for a moment, then the battle is fought with the player's PvP team
    /// against the opponent's team as one wave, at the PvP location. At its end, or when the player quits
    /// it (lost), the server applies the result to both players' points and leagues, gives a crown point
    /// for each of the opponent's heroes defeated and a won match's chest; the result screen opens on the
    /// Home scene over the PvP home with the player's rank before and after, the heroes defeated and the
    /// chest, and a quit match returns to the PvP home.
    /// </summary>
    public class PvPService
    {
        /// <summary>
        /// How long the popup shows both players before the battle loads, in seconds of game time.
        /// </summary>
        private const float MatchUpSeconds = 2f;

        public PvPService()
        {
            SignalRegistry.Get<StartPvPMatchmakingSignal>().AddListener(StartMatchmaking);
            SignalRegistry.Get<PvPMatchmakingDataRequestSignal>().AddListener(FindOpponent);
            SignalRegistry<Teams>.Get<BattleEndSuccessSignal>().AddListener(OnBattleEnded);
            SignalRegistry.Get<QuitBattleSignal>().AddListener(QuitBattle);
        }

        /// <summary>
        /// Takes the player's rank as the server sends it.
        /// </summary>
        public void SetRank(PvPRankVO rank)
        {
            ModelRegistry.Get<PvPRuntimeModel>().Rank = rank;
        }

        /// <summary>
        /// The PvP island's world and the player's rank.
        /// </summary>
        public PvPProgressVO GetCurrentPlayerProgress()
        {
            PvPConfigurationVO configuration = ExternalDependenciesRegistry.Get<IPvPConfigurationProvider>().GetPvPConfiguration();
            return new PvPProgressVO
            {
                World = ServiceRegistry.Get<PvEWorldsService>().GetWorldEntity(configuration.World),
                Rank = ModelRegistry.Get<PvPRuntimeModel>().Rank
            };
        }

        /// <summary>
        /// The leader of the player's PvP team.
        /// </summary>
        public HeroVO GetPlayerLeader()
        {
            return ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(ServiceRegistry.Get<TeamService>().GetCurrentPlayerPvPTeam().LeaderId);
        }

        public HeroVO GetOpponentLeader()
        {
            return ModelRegistry.Get<PvPRuntimeModel>().OpponentLeader;
        }

        public string GetOpponentPlayerName()
        {
            return ModelRegistry.Get<PvPRuntimeModel>().OpponentName;
        }

        /// <summary>
        /// The team of the opponent of the match being played; null outside a match.
        /// </summary>
        public TeamVO GetOpponentTeam()
        {
            return ModelRegistry.Get<PvPRuntimeModel>().OpponentTeam;
        }

        private void StartMatchmaking()
        {
            int requiredEnergy = ExternalDependenciesRegistry.Get<IPvPConfigurationProvider>().GetPvPConfiguration().RequiredEnergy;
            if (ServiceRegistry.Get<ResourceService>().GetResourceByType(ResourceTypes.PvP_ENERGY).Amount < requiredEnergy)
            {
                SignalRegistry<ResourceTypes, ShopSources>.Get<ShowNotEnoughCurrencySignal>().Dispatch(ResourceTypes.PvP_ENERGY, ShopSources.BattleSetup);
                return;
            }
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.PvPMatchMaking, new TransitionContext());
        }

        private void FindOpponent()
        {
            Signal<PvPMatchStates> stateUpdated = SignalRegistry<PvPMatchStates>.Get<PvPMatchStateUpdatedSignal>();
            stateUpdated.Dispatch(PvPMatchStates.MatchMaking);

            RiftWorldsClientService client = ServiceRegistry.Get<RiftWorldsClientService>();
            client.Request("pvpMatchmaking", new Dictionary<string, object>(), answer =>
            {
                client.ReadCurrencies(answer.GetProperty("currencies"));
                PvPRuntimeModel model = ModelRegistry.Get<PvPRuntimeModel>();
                model.OpponentId = answer.GetProperty("opponentId").GetInt64();
                model.OpponentName = answer.GetProperty("opponentName").GetString();
                model.OpponentTeam = RiftWorldsClientService.Read<TeamVO>(answer.GetProperty("opponentTeam"));
                model.OpponentHeroes = RiftWorldsClientService.Read<List<HeroVO>>(answer.GetProperty("opponentHeroes"));
                ServiceRegistry.Get<HeroService>().SetPlayerHeroes(model.OpponentId, model.OpponentHeroes);
                model.OpponentLeader = ServiceRegistry.Get<HeroService>().GetPlayerHero(model.OpponentId, model.OpponentTeam.LeaderId);

                stateUpdated.Dispatch(PvPMatchStates.Found);
                TimedActionHelper.GameActionIn(StartBattle, MatchUpSeconds);
            }, error => stateUpdated.Dispatch(PvPMatchStates.Aborted));
        }

        /// <summary>
        /// Sets up the battle against the opponent's team, its heroes as they are, and loads its scene.
        /// </summary>
        private static void StartBattle()
        {
            PvPConfigurationVO configuration = ExternalDependenciesRegistry.Get<IPvPConfigurationProvider>().GetPvPConfiguration();
            PvPRuntimeModel model = ModelRegistry.Get<PvPRuntimeModel>();
            List<BattleUnitConfigurationVO> units = new List<BattleUnitConfigurationVO>();
            foreach (HeroVO hero in model.OpponentHeroes)
            {
                units.Add(new BattleUnitConfigurationVO { ConfigurationId = hero.ConfigId, StarLevel = hero.StarValue, Level = hero.Level });
            }
            BattleConfigurationVO battle = new BattleConfigurationVO
            {
                Name = model.OpponentName,
                LocationId = configuration.LocationId,
                Mana = configuration.Mana,
                WaveConfigurations = new[] { new WaveConfigurationVO { EnemyUnits = units.ToArray() } }
            };

            int teamId = ServiceRegistry.Get<TeamService>().GetCurrentPlayerPvPTeam().Id;
            ServiceRegistry.Get<TeamService>().SetCurrentActiveTeam(teamId);
            ServiceRegistry.Get<BattleService>().SetUpPvPBattle(battle, teamId);
            SignalRegistry<SceneNames, TransitionContext>.Get<OpenSceneSignal>().Dispatch(battle.Location.Scene, new TransitionContext(true));
        }

        private void OnBattleEnded(Teams winner)
        {
            if (ModelRegistry.Get<BattleModel>().BattleNature == BattleNatures.AgainstPlayer)
            {
                EndMatch(winner == Teams.Player, false);
            }
        }

        private void QuitBattle()
        {
            if (ModelRegistry.Get<BattleModel>().BattleNature == BattleNatures.AgainstPlayer)
            {
                EndMatch(false, true);
            }
        }

        /// <summary>
        /// Has the server end the match, won or lost, with the opponent's heroes defeated in it; then leaves
        /// the battle for the PvP home, with the result screen over it unless the player quit.
        /// </summary>
        private void EndMatch(bool won, bool quit)
        {
            int stars = won ? ServiceRegistry.Get<BattleService>().CountStars() : 0;
            HeroVO leader = GetPlayerLeader();
            PvPRuntimeModel model = ModelRegistry.Get<PvPRuntimeModel>();
            List<HeroVO> heroesDefeated = new List<HeroVO>();
            // The opponent's heroes came into the battle in the order of the wave made of them.
            InternalList<IBattleHeroEntity> enemies = ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<IBattleHeroEntity>(Teams.Enemy);
            for (int i = 0; i < enemies.Count; i++)
            {
                if (!enemies[i].IsAlive)
                {
                    heroesDefeated.Add(model.OpponentHeroes[i]);
                }
            }

            RiftWorldsClientService client = ServiceRegistry.Get<RiftWorldsClientService>();
            Dictionary<string, object> request = new Dictionary<string, object> { { "won", won }, { "heroesDefeated", heroesDefeated.Count } };
            client.Request("endPvPBattle", request, answer =>
            {
                PvPRankVO oldRank = RiftWorldsClientService.Read<PvPRankVO>(answer.GetProperty("oldRank"));
                PvPRankVO newRank = RiftWorldsClientService.Read<PvPRankVO>(answer.GetProperty("newRank"));
                SetRank(newRank);
                model.OpponentTeam = null;
                model.OpponentLeader = null;
                ServiceRegistry.Get<ChestService>().SetInventory(answer.GetProperty("chests"));
                SignalRegistry.Get<PvPProgressDataReceivedSignal>().Dispatch();
                SignalRegistry.Get<StopBattleSignal>().Dispatch();
                if (quit)
                {
                    PvEBattleService.OpenOnHome(DialogNames.PVP_LOBBY, new TransitionContext(true));
                    return;
                }

                RewardVO reward = new RewardVO();
                JsonElement chest = answer.GetProperty("chest");
                if (chest.ValueKind != JsonValueKind.Null)
                {
                    reward.Chests.Add(RiftWorldsClientService.Read<ChestEntity>(chest));
                }
                PvPResultScreenContext context = new PvPResultScreenContext(won, stars, reward, leader, oldRank, newRank, heroesDefeated.ToReadOnly());
                PvEBattleService.OpenOnHome(DialogNames.BattleResult, context, DialogNames.PVP_LOBBY);
            });
        }
    }
}
