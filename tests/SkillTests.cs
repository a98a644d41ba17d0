using System;
using System.Collections.Generic;
using System.Linq;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// A fight of chosen heroes (configuration ids, level 1) on the battle scene of the started game: the heroes
/// are placed on the grid as a wave's are, built with their AI and skills, and fight from Start on.
/// Every change of health is kept.
/// </summary>
internal sealed class SkillArena : IDisposable
{
    public readonly List<HeroHealthChangedVO> HealthChanges = new List<HeroHealthChangedVO>();
    private readonly StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice);
    private readonly HeroSpawnService heroes = ServiceRegistry.Get<HeroSpawnService>();

    public SkillArena()
    {
        IBattleEntity battle = ExternalDependenciesRegistry.Get<IBattleConfigurationProvider>().GetBattles()[0];
        ServiceRegistry.Get<BattleService>().SetUpPvEBattle(battle, 1);
        bool loaded = false;
        SignalRegistry.Get<SceneAsynchronouslyLoadedSignal>().AddListener(() => loaded = true);
        SignalRegistry<SceneNames, TransitionContext>.Get<OpenSceneSignal>().Dispatch(battle.Location.Scene, new TransitionContext(true));
        while (!loaded)
        {
            PlayerLoop.RunFrame();
        }
        BattleFieldGridService grid = ServiceRegistry.Get<BattleFieldGridService>();
        SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().AddListener(zones =>
            HeroGameObjectManager.Instance.SpawnHero(zones[0].InGameId, grid.GetSpawnLocation(zones[0]).ToVector3(), Quaternion.identity));
        SignalRegistry<HeroHealthChangedVO>.Get<HeroHealthChangedSignal>().AddListener(HealthChanges.Add);
    }

    public List<string> Log
    {
        get { return game.Log; }
    }

    /// <summary>
    /// Places a hero of the configuration for the team, in front of the heroes placed before.
    /// </summary>
    public HeroAdapter Place(int configId, Teams team)
    {
        BattleFieldGridService grid = ServiceRegistry.Get<BattleFieldGridService>();
        int id = heroes.AddWithBalancingId(configId, 1, 1, team);
        SpawnZoneVO zone = team == Teams.Player
            ? grid.FindFreeZoneIncluding(SpawnZoneVO.INVALID, new Cell(grid.Width / 2 - 1, grid.Height / 2), 1, 1, team)
            : grid.GetClosestFreeZone(new Cell(grid.Width - grid.Width / 2, grid.Height / 2), 1, 1);
        zone.InGameId = id;
        SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().Dispatch(new InternalList<SpawnZoneVO> { zone });
        return heroes.GetHero<HeroAdapter>(id);
    }

    public void Start()
    {
        PlayerLoop.RunFor(0.5f);
        SignalRegistry.Get<BattleStartSuccessSignal>().Dispatch();
    }

    public void Run(float seconds)
    {
        PlayerLoop.RunFor(seconds);
    }

    public void Dispose()
    {
        SignalRegistry.Get<StopBattleSignal>().Dispatch();
        foreach (HeroAdapter hero in heroes.GetSpawnedHeroes<HeroAdapter>())
        {
            HeroGameObjectManager.Instance.Remove(hero.InGameId);
        }
        game.Dispose();
    }
}

public class SkillTests
{
    private readonly ITestOutputHelper output;

    public SkillTests(ITestOutputHelper output)
    {
        this.output = output;
    }

    [Fact]
    public void Explore()
    {
        using (SkillArena arena = new SkillArena())
        {
            List<HeroAdapter> all = new List<HeroAdapter> { arena.Place(3, Teams.Player), arena.Place(1, Teams.Player),
                arena.Place(4, Teams.Enemy), arena.Place(5, Teams.Enemy), arena.Place(2, Teams.Enemy) };
            SignalRegistry.Get<ToggleAutomaticUltimateSkillUsageSignal>().Dispatch();
            List<string> events = new List<string>();
            SignalRegistry<ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces.IReactSkillEntity>.Get<UltimateSkillActivatedSignal>().AddListener(s => events.Add(Time.time + " ULT " + s.Configuration.Name + " by " + s.Hero.InGameId));
            SignalRegistry<ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces.IReactSkillEntity>.Get<UltimateSkillFinishedSignal>().AddListener(s => events.Add(Time.time + " ULT END " + s.Configuration.Name));
            SignalRegistry<HeroHealthChangedVO>.Get<HeroHealthChangedSignal>().AddListener(c => events.Add(Time.time + " " + c.AttackerIngameId + " -> " + c.TargetIngameId + " " + c.AttackType + " " + c.DamageType + " " + c.Amount));
            SignalRegistry<int, bool, ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers.HeroModifierTypes>.Get<HeroModifierAddedSignal>().AddListener((id, b, t) => events.Add(Time.time + " MOD " + id + " " + b + " " + t));
            arena.Start();
            arena.Run(6);
            events.ForEach(output.WriteLine);
            foreach (string line in arena.Log.Where(l => !l.StartsWith("Log ")).Take(80))
            {
                output.WriteLine(line);
            }
            foreach (HeroAdapter h in all)
            {
                output.WriteLine(h.InGameId + " cfg " + h.ConfigurationId + " hp " + h.Health + "/" + h.BaseHealth + " def " + h.Defense.GetFinalValue() + " ad " + h.AttackDamage.GetFinalValue() + " stun " + (bool)h.IsStunned);
            }
        }
    }
}
