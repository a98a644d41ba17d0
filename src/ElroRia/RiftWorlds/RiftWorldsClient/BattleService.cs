using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Enum;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Cheats;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals.Cheats;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Grid;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Waves;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient
{
    /// <summary>
    /// Runs a battle. It is set up for a battle and the player's team; when the placing before a wave
    /// begins it puts the wave's enemies on their half of the grid; when a fight starts it has the player's
    /// placement kept, and from then on it advances the battle's clock every frame. When a hero dies and one side has none left standing,
    /// the wave is over: the player's side lost, or the next wave comes after the configured delay,
    /// or, after the last wave, the player won; the ended battle holds its result (BattleResultReceived) until it is
    /// stopped (StopBattleSignal), which leaves a battle at once. Waves set on
    /// their own (SetWavesSignal) replace the battle's. The cheat hiding the fight's screen
    /// (HideFightPhaseUICheatSignal) is kept, so the screen of a later wave opens hidden too. The application
    /// is in battle while a fight runs, and back on the battle point once it is over.
    /// </summary>
    public class BattleService
    {
        private RecurrentGameTimedAction battleClock;

        public BattleService()
        {
            SignalRegistry.Get<PrepareForWaveSignal>().AddListener(OnPrepareForWave);
            SignalRegistry.Get<BattleStartSuccessSignal>().AddListener(OnBattleStarted);
            SignalRegistry.Get<StartNextWaveSignal>().AddListener(OnStartNextWave);
            SignalRegistry<HeroHealthChangedVO>.Get<HeroDiedSignal>().AddListener(OnHeroDied);
            SignalRegistry.Get<StopBattleSignal>().AddListener(OnBattleStopped);
            SignalRegistry<IReadyOnlyList<IWaveEntity>>.Get<SetWavesSignal>().AddListener(OnSetWaves);
            SignalRegistry<bool>.Get<HideFightPhaseUICheatSignal>().AddListener(hide => ModelRegistry.Get<BattleCheatModel>().HideFightPhaseUI = hide);
        }

        /// <summary>
        /// Whether the player has placed a hero to fight with.
        /// </summary>
        public bool CanStartBattle
        {
            get { return ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroesCount(Teams.Player) > 0; }
        }

        /// <summary>
        /// The team that won the last battle.
        /// </summary>
        public Teams WonLastBattle { get; private set; }

        /// <summary>
        /// Sets up a battle against the game's waves, fought with the player's team of the id, at the
        /// battle's location; the placing of the first wave comes next.
        /// </summary>
        public void SetUpPvEBattle(IBattleEntity battle, int teamId)
        {
            SetUpBattle(battle, BattleNatures.AgainstAI, teamId);
        }

        /// <summary>
        /// Sets up a battle against another player's team, the battle's one wave, fought with the
        /// player's team of the id at the battle's location; the placing comes next.
        /// </summary>
        public void SetUpPvPBattle(IBattleEntity battle, int teamId)
        {
            SetUpBattle(battle, BattleNatures.AgainstPlayer, teamId);
        }

        /// <summary>
        /// The stars a won battle earns: three when no hero the player placed fell, two when at least
        /// half stand, one otherwise.
        /// </summary>
        public int CountStars()
        {
            int placed = 0;
            int standing = 0;
            foreach (IBattleHeroEntity hero in ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<IBattleHeroEntity>(Teams.Player))
            {
                placed++;
                if (hero.IsAlive)
                {
                    standing++;
                }
            }
            return standing == placed ? 3 : standing * 2 >= placed ? 2 : 1;
        }

        private void SetUpBattle(IBattleEntity battle, BattleNatures nature, int teamId)
        {
            BattleModel battleModel = ModelRegistry.Get<BattleModel>();
            battleModel.Battle = battle;
            battleModel.BattleWorld = battle.Location.World;
            battleModel.BattleNature = nature;
            battleModel.PlayerTeamId = teamId;
            battleModel.Phase = BattlePhases.DEPLOY;

            WaveModel waveModel = ModelRegistry.Get<WaveModel>();
            waveModel.Waves = battle.Waves;
            waveModel.CurrentWaveNumber = 1;

            ServiceRegistry.Get<BattlefieldConfigurationService>().CurrentLocation = battle.Location;
        }

        /// <summary>
        /// The heroes of the player's team the battle is fought with, who may be placed.
        /// </summary>
        public List<long> GetAvailableHeroIds()
        {
            return new List<long>(ServiceRegistry.Get<TeamService>().GetCurrentPlayerTeam(ModelRegistry.Get<BattleModel>().PlayerTeamId).HeroIds);
        }

        /// <summary>
        /// The health the team's heroes in the field start with, together.
        /// </summary>
        public int GetTotalTeamHp(Teams team)
        {
            float health = 0f;
            foreach (IBattleHeroEntity hero in ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<IBattleHeroEntity>(team))
            {
                health += hero.BaseHealth;
            }
            return (int)health;
        }

        /// <summary>
        /// The health the team's heroes in the field have left, together.
        /// </summary>
        public int GetCurrentTeamHp(Teams team)
        {
            float health = 0f;
            foreach (IBattleHeroEntity hero in ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<IBattleHeroEntity>(team))
            {
                health += hero.Health;
            }
            return (int)health;
        }

        /// <summary>
        /// Whether none of the team's heroes is standing.
        /// </summary>
        public bool AreAllHeroesDead(Teams team)
        {
            InternalList<IBattleHeroEntity> heroes = ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<IBattleHeroEntity>(team);
            return heroes.TrueForAll(hero => !hero.IsAlive);
        }

        /// <summary>
        /// Takes the heroes of the last wave off the enemy half and places the current wave's
        /// enemies there, each on the free cell nearest to the middle of the half's front.
        /// </summary>
        private void OnPrepareForWave()
        {
            HeroSpawnService heroSpawnService = ServiceRegistry.Get<HeroSpawnService>();
            BattleFieldGridService gridService = ServiceRegistry.Get<BattleFieldGridService>();
            foreach (IBattleHeroEntity enemy in heroSpawnService.GetSpawnedHeroes<IBattleHeroEntity>(Teams.Enemy))
            {
                heroSpawnService.RemoveHero(enemy.InGameId);
            }

            Cell front = new Cell(gridService.Width - gridService.Width / 2, gridService.Height / 2);
            IWaveEntity wave = ModelRegistry.Get<WaveModel>().CurrentWave;
            for (int i = 0; i < wave.Enemies.Count; i++)
            {
                IBattleUnitEntity enemy = wave.Enemies[i];
                SpawnZoneVO zone = gridService.GetClosestFreeZone(front, 1, 1);
                zone.InGameId = heroSpawnService.AddWithBalancingId(enemy.ConfigurationId, enemy.StarLevel, enemy.Level, Teams.Enemy);
                // The zone is taken as soon as its hero is placed, before the next one looks for room.
                SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().Dispatch(new InternalList<SpawnZoneVO> { zone });
            }
        }

        private void OnBattleStarted()
        {
            ModelRegistry.Get<BattleModel>().Phase = BattlePhases.FIGHT;
            ModelRegistry.Get<ApplicationStateModel>().SetApplicationState(ApplicationStates.BATTLE);
            SignalRegistry.Get<SaveGridSetupSignal>().Dispatch();
            if (battleClock == null)
            {
                battleClock = new RecurrentGameTimedAction(() => SignalRegistry<float>.Get<BattleTimeUpdatedSignal>().Dispatch(UnityEngine.Time.deltaTime), 0f, 0f);
                ServiceRegistry.Get<TimedActionService>().Add(battleClock);
            }
        }

        private void OnHeroDied(HeroHealthChangedVO death)
        {
            BattleModel battleModel = ModelRegistry.Get<BattleModel>();
            if (battleModel.Phase != BattlePhases.FIGHT)
            {
                return;
            }

            WaveModel waveModel = ModelRegistry.Get<WaveModel>();
            if (AreAllHeroesDead(Teams.Player))
            {
                EndBattle(Teams.Enemy);
            }
            else if (AreAllHeroesDead(Teams.Enemy))
            {
                if (waveModel.CurrentWaveNumber < waveModel.WaveCount)
                {
                    battleModel.Phase = BattlePhases.DEPLOY;
                    ModelRegistry.Get<ApplicationStateModel>().SetApplicationState(ApplicationStates.BATTLE_POINT);
                    SignalRegistry.Get<TransitToNextWaveSignal>().Dispatch();
                    float delay = ExternalDependenciesRegistry.Get<IBattleSystemConfigurationProvider>().GetNextWaveDelay();
                    ServiceRegistry.Get<TimedActionService>().Add(new GameTimedAction(() => SignalRegistry.Get<StartNextWaveSignal>().Dispatch(), delay));
                }
                else
                {
                    EndBattle(Teams.Player);
                }
            }
        }

        private void OnBattleStopped()
        {
            ModelRegistry.Get<BattleModel>().Phase = BattlePhases.NON_BATTLE;
            ServiceRegistry.Get<TimedActionService>().Remove(battleClock);
            battleClock = null;
            ModelRegistry.Get<ApplicationStateModel>().SetApplicationState(ApplicationStates.BATTLE_POINT);
        }

        private void OnSetWaves(IReadyOnlyList<IWaveEntity> waves)
        {
            WaveModel waveModel = ModelRegistry.Get<WaveModel>();
            waveModel.Waves = waves;
            waveModel.CurrentWaveNumber = 1;
        }

        private void OnStartNextWave()
        {
            ModelRegistry.Get<WaveModel>().CurrentWaveNumber++;
        }

        private void EndBattle(Teams winningTeam)
        {
            OnBattleStopped();
            ModelRegistry.Get<BattleModel>().Phase = BattlePhases.BattleResultReceived;
            WonLastBattle = winningTeam;
            SignalRegistry<Teams>.Get<BattleEndSignal>().Dispatch(winningTeam);
        }
    }
}
