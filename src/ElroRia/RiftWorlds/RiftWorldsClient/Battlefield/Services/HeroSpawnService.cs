using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Grid;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services
{
    /// <summary>
    /// The heroes in the battle, by their id in it (counted from 1 in the order they came). A player's
    /// hero is placed on the SpawnHeroSignal with its zone (placed again, it moves there) and taken off
    /// on the RemoveHeroSignal; the battle adds the enemies by their configuration, and the playground places
    /// heroes of a configuration on either half (SpawnHeroFromDataSignal). A hero walks at the speed
    /// of its move speed tier; each keeps its star value and level, and a player's hero whether it leads the
    /// team. When the battle is stopped, its heroes are taken off.
    /// </summary>
    public class HeroSpawnService : BaseHeroSpawnService
    {
        private readonly List<HeroAdapter> heroes = new List<HeroAdapter>();
        private int lastInGameId;

        public HeroSpawnService()
        {
            SignalRegistry<SpawnZoneVO, Teams, bool, long>.Get<SpawnHeroSignal>().AddListener(OnSpawnHero);
            SignalRegistry<int, Teams>.Get<RemoveHeroSignal>().AddListener(OnRemoveHero);
            SignalRegistry<SpawnHeroFromDataVO>.Get<SpawnHeroFromDataSignal>().AddListener(OnSpawnHeroFromData);
            SignalRegistry.Get<StopBattleSignal>().AddListener(OnBattleStopped);
        }

        /// <summary>
        /// Adds a hero of a configuration at a star value and level to a team, with no player's hero
        /// behind it; the hero's id in the battle.
        /// </summary>
        public int AddWithBalancingId(int configId, int starLevel, int level, Teams team)
        {
            HeroStatsVO stats = ServiceRegistry.Get<HeroStatsService>().GetBaseHeroStats(configId, starLevel, level);
            return Add(-1, configId, starLevel, level, stats, team).InGameId;
        }

        public T GetHero<T>(int inGameId) where T : class
        {
            return heroes.Find(hero => hero.InGameId == inGameId) as T;
        }

        public InternalList<T> GetSpawnedHeroes<T>() where T : class
        {
            return Select<T>(hero => true);
        }

        public InternalList<T> GetSpawnedHeroes<T>(Teams team) where T : class
        {
            return Select<T>(hero => hero.Team == team);
        }

        /// <summary>
        /// Fills the list with the team's heroes, in place of what it held.
        /// </summary>
        public void GetSpawnedHeroes<T>(Teams team, List<T> result) where T : class
        {
            result.Clear();
            result.AddRange(GetSpawnedHeroes<T>(team));
        }

        /// <summary>
        /// Whether a hero of the player's team has an ultimate skill.
        /// </summary>
        public bool TeamHaveUltimateSkills()
        {
            BattleSkillService battleSkillService = ServiceRegistry.Get<BattleSkillService>();
            return heroes.Exists(hero => hero.Team == Teams.Player && battleSkillService.HasUltimateSkill(hero));
        }

        /// <summary>
        /// The heroes of the other teams than the given one.
        /// </summary>
        public InternalList<T> GetSpawnedEnemyHeroes<T>(Teams team) where T : class
        {
            return Select<T>(hero => hero.Team != team);
        }

        public int GetSpawnedHeroesCount(Teams team)
        {
            return heroes.FindAll(hero => hero.Team == team).Count;
        }

        public void RemoveHero(int inGameId)
        {
            HeroAdapter hero = GetHero<HeroAdapter>(inGameId);
            if (hero != null)
            {
                heroes.Remove(hero);
                SignalRegistry<HeroIdVO>.Get<HeroRemovedSignal>().Dispatch(new HeroIdVO(hero.InGameId, hero.HeroId));
            }
        }

        private HeroAdapter Add(long heroId, int configId, int starValue, int level, HeroStatsVO stats, Teams team)
        {
            lastInGameId++;
            HeroConfigurationVO configuration = ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(configId);
            HeroAdapter hero = new HeroAdapter(lastInGameId, heroId, team, configuration, stats, GetMoveSpeed(configuration.Balancing.MoveSpeedTier));
            hero.StarValue = starValue;
            hero.Level = level;
            heroes.Add(hero);
            return hero;
        }

        private static float GetMoveSpeed(MoveSpeeds tier)
        {
            foreach (MoveSpeedConfigurationVO moveSpeed in ExternalDependenciesRegistry.Get<IMoveSpeedConfigurationProvider>().LoadMoveSpeedConfigurations())
            {
                if (moveSpeed.MoveSpeed == tier)
                {
                    return moveSpeed.Speed;
                }
            }
            return 0f;
        }

        private void OnSpawnHero(SpawnZoneVO zone, Teams team, bool fromSavedPlacement, long playerId)
        {
            HeroAdapter placed = heroes.Find(hero => hero.HeroId == zone.HeroId && hero.Team == team);
            if (placed != null)
            {
                RemoveHero(placed.InGameId);
            }

            HeroVO heroVO = ServiceRegistry.Get<HeroService>().GetPlayerHero(playerId, zone.HeroId);
            HeroAdapter added = Add(heroVO.Id, heroVO.ConfigId, heroVO.StarValue, heroVO.Level, ServiceRegistry.Get<HeroStatsService>().GetHeroStats(heroVO), team);
            added.IsLeader = ServiceRegistry.Get<TeamService>().GetCurrentActiveTeam().LeaderId == heroVO.Id;
            zone.InGameId = added.InGameId;
            SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().Dispatch(new InternalList<SpawnZoneVO> { zone });
        }

        private void OnSpawnHeroFromData(SpawnHeroFromDataVO data)
        {
            data.Zone.InGameId = AddWithBalancingId(data.ConfigurationId, data.Stars, data.Level, data.Team);
            SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().Dispatch(new InternalList<SpawnZoneVO> { data.Zone });
        }

        private void OnBattleStopped()
        {
            foreach (HeroAdapter hero in heroes.ToArray())
            {
                RemoveHero(hero.InGameId);
            }
        }

        private void OnRemoveHero(int inGameId, Teams team)
        {
            RemoveHero(inGameId);
        }

        private InternalList<T> Select<T>(System.Predicate<HeroAdapter> condition) where T : class
        {
            InternalList<T> selected = new InternalList<T>();
            foreach (HeroAdapter hero in heroes)
            {
                if (condition(hero))
                {
                    selected.Add(hero as T);
                }
            }
            return selected;
        }
    }
}
