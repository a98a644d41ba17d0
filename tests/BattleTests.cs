/*
 * Drives PvE battles and the damage and targeting services through the game's registries, using
 * signals and frames rather than input. PvEBattle loads a configured battle, then steps the frame
 * loop, counting wave preparations and answering each one with the start signal, until a team wins
 * or the time cap is reached. The tests then read the winner, the wave count and the battle
 * service. The damage and targeting tests skip the started game: they reset the registries, bind
 * the hero, progression, skill and move-speed configuration providers, and create heroes by
 * balancing id straight from the spawn service.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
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
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Waves;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;
using UnityEngine;
using Xunit;

/// <summary>
/// A PvE battle of the started game (the configuration's first, or the one at the index given), set up and
/// loaded as the game does it, fought with one of the player's
/// teams. The battle scene's drop screen prepares each wave; the test places the team's heroes before the
/// first wave as the grid does and starts each wave as the screen's Play does.
/// </summary>
internal sealed class PvEBattle
{
    /// <summary>
    /// Set by the BattleEndSuccessSignal listener to the team it reports; stays null if the
    /// 60-second cap ends the loop first.
    /// </summary>
    public Teams? Winner;
    /// <summary>
    /// Counts the waves whose start signal this class dispatched, not the waves the game prepared;
    /// the loop raises it by one each time the prepared count gets ahead.
    /// </summary>
    public int WavesStarted;
    /// <summary>
    /// Sum of PlayerLoop.FrameStep over the frames run, so it measures the loop's own time, not
    /// wall-clock time.
    /// </summary>
    public float Seconds;

    public PvEBattle(int teamId, int battle = 0)
    {
        // The preparation listener is added before Load, so a wave prepared during the loading
        // frames is still counted and started once the loop below runs.
        int wavesPrepared = 0;
        SignalRegistry.Get<PrepareForWaveSignal>().AddListener(() => wavesPrepared++);
        Load(ExternalDependenciesRegistry.Get<IBattleConfigurationProvider>().GetBattles()[battle], teamId);
        // Added only after Load returns, so an end reported while the scene loads is not recorded.
        SignalRegistry<Teams>.Get<BattleEndSuccessSignal>().AddListener(team => Winner = team);
        // Stops at the first frame after a winner is set, or once Seconds reaches 60; with a step
        // of 0.02 that is 3000 frames.
        while (Winner == null && Seconds < 60)
        {
            PlayerLoop.RunFrame();
            Seconds += PlayerLoop.FrameStep;
            // At most one wave starts per frame: if preparations reach 2 while WavesStarted is 0,
            // wave 1 starts now and wave 2 on the next frame.
            if (wavesPrepared > WavesStarted)
            {
                WavesStarted++;
                // Heroes are placed only before the first start, so later waves get no new heroes
                // from this class.
                if (WavesStarted == 1)
                {
                    PlaceTeam(teamId);
                }
                SignalRegistry.Get<BattleStartSuccessSignal>().Dispatch();
            }
        }
        // Dispatched whether the loop ended on a winner or on the time cap.
        SignalRegistry.Get<StopBattleSignal>().Dispatch();
    }

    /// <summary>
    /// Sets the battle up for the team and loads its scene, whose spawn listener gives the heroes placed on the
    /// grid their objects.
    /// </summary>
    internal static void Load(IBattleEntity battle, int teamId)
    {
        // The battle is set up before its location's scene is requested, and the listener below is
        // added before the dispatch, so a load that completes within the dispatch is still seen.
        ServiceRegistry.Get<BattleService>().SetUpPvEBattle(battle, teamId);
        bool loaded = false;
        SignalRegistry.Get<SceneAsynchronouslyLoadedSignal>().AddListener(() => loaded = true);
        SignalRegistry<SceneNames, TransitionContext>.Get<OpenSceneSignal>().Dispatch(battle.Location.Scene, new TransitionContext(true));
        // There is no frame cap here: the loop runs until the loaded signal sets the flag.
        while (!loaded)
        {
            PlayerLoop.RunFrame();
        }
    }

    private static void PlaceTeam(int teamId)
    {
        BattleFieldGridService grid = ServiceRegistry.Get<BattleFieldGridService>();
        long playerId = ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().Id;
        foreach (HeroVO hero in ServiceRegistry.Get<HeroService>().GetPlayerTeamHeroes(teamId))
        {
            // The arguments are the same for every hero; the returned zone gets the hero's id
            // before the spawn signal carries it.
            SpawnZoneVO zone = grid.FindFreeZoneIncluding(SpawnZoneVO.INVALID, new Cell(3, 2), 1, 1, Teams.Player);
            zone.HeroId = hero.Id;
            SignalRegistry<SpawnZoneVO, Teams, bool, long>.Get<SpawnHeroSignal>().Dispatch(zone, Teams.Player, false, playerId);
        }
        // Runs half a second of frames after the last spawn, before the caller dispatches the
        // first wave's start.
        PlayerLoop.RunFor(0.5f);
    }
}

public class BattleTests
{
    /// <summary>
    /// Team 1 of the seasoned player in the configuration's first battle: the player must win after
    /// exactly two wave starts, and the wave model must end on wave 2.
    /// </summary>
    [Fact]
    public void AStrongerTeamBeatsBothWavesOfALevel()
    {
        using (new StartedGame(StartedGame.SeasonedPlayerDevice))
        {
            PvEBattle battle = new PvEBattle(1);

            Assert.Equal(Teams.Player, battle.Winner);
            Assert.Equal(2, battle.WavesStarted);
            Assert.Equal(2, ModelRegistry.Get<WaveModel>().CurrentWaveNumber);
        }
    }

    /// <summary>
    /// Battle index 6 with team 1 of the seed-device-5 player: the enemy wins, every player hero is
    /// dead, and the battle service records the enemy as the last winner.
    /// </summary>
    [Fact]
    public void AWeakerTeamLosesTheLevel()
    {
        using (new StartedGame("seed-device-5"))
        {
            PvEBattle battle = new PvEBattle(1, 6);

            Assert.Equal(Teams.Enemy, battle.Winner);
            Assert.True(ServiceRegistry.Get<BattleService>().AreAllHeroesDead(Teams.Player));
            Assert.Equal(Teams.Enemy, ServiceRegistry.Get<BattleService>().WonLastBattle);
        }
    }

    /// <summary>
    /// The hero configuration and balancing the battle's heroes are made from, without a started game.
    /// </summary>
    private static HeroSpawnService SpawnServiceWithConfiguration()
    {
        // Reset comes first because a Bind of an interface that is still bound throws, as
        // CoreLayerTests checks.
        FreshGame.Reset();
        ExternalDependenciesRegistry.Bind<IHeroConfigurationProvider>(new UnityHeroConfigurationProvider());
        ExternalDependenciesRegistry.Bind<IHeroProgressionConfigurationProvider>(new UnityHeroProgressionConfigurationProvider());
        ExternalDependenciesRegistry.Bind<ISkillConfigurationProvider>(new UnitySkillConfigurationProvider());
        ExternalDependenciesRegistry.Bind<IMoveSpeedConfigurationProvider>(new UnityMoveSpeedConfigurationProvider());
        return ServiceRegistry.Get<HeroSpawnService>();
    }

    /// <summary>
    /// The expected damage is (base + attack damage × multiplier) × critical factor × 100 / (100 +
    /// defense), checked to three decimal places.
    /// </summary>
    [Fact]
    public void AHitDealsTheAttackersDamageLessTheTargetsDefenseAndKillsOnceAtZeroHealth()
    {
        HeroSpawnService heroes = SpawnServiceWithConfiguration();
        HeroAdapter attacker = heroes.GetHero<HeroAdapter>(heroes.AddWithBalancingId(6, 1, 1, Teams.Player));
        HeroAdapter target = heroes.GetHero<HeroAdapter>(heroes.AddWithBalancingId(1, 1, 1, Teams.Enemy));
        int deaths = 0;
        SignalRegistry<HeroHealthChangedVO>.Get<HeroDiedSignal>().AddListener(death => deaths++);
        DamageCalculationService damage = ServiceRegistry.Get<DamageCalculationService>();

        AttackVO attack = damage.CreateAttack(target, attacker, AttackTypes.Melee, DamageTypes.Normal, 10f, 2f);
        // Example: AttackDamage 20, no critical hit and Defense 50 give (10 + 20 × 2) × 1 × 100 /
        // 150 ≈ 33.333. The critical flag is read back from the attack, so either outcome passes.
        float expected = (10f + attacker.Stats.AttackDamage * 2f) * (attack.CriticalHit ? attacker.Stats.CriticalDamage : 1f) * 100f / (100f + target.Stats.Defense);
        Assert.Equal(expected, attack.DamageAmount, 3);
        // TrueDamage drops the defense factor: with the same numbers it is 50.
        AttackVO trueHit = damage.CreateAttack(target, attacker, AttackTypes.Melee, DamageTypes.TrueDamage, 10f, 2f);
        Assert.Equal((10f + attacker.Stats.AttackDamage * 2f) * (trueHit.CriticalHit ? attacker.Stats.CriticalDamage : 1f), trueHit.DamageAmount, 3);

        float health = target.Health;
        // Applying the attack through the signal must lower health by exactly DamageAmount and
        // make the target's last received attack the same object as the attacker's last attack.
        SignalRegistry<AttackVO>.Get<ApplyDamageSignal>().Dispatch(attack);
        Assert.Equal(health - attack.DamageAmount, target.Health, 3);
        Assert.Same(target.LastReceivedAttack, attacker.LastAttack);

        // The same attack is reused at twice BaseHealth: the first hit takes health to 0 and no
        // lower, and the second, on a dead hero, must not raise a second HeroDiedSignal.
        attack.DamageAmount = target.BaseHealth * 2;
        SignalRegistry<AttackVO>.Get<ApplyDamageSignal>().Dispatch(attack);
        SignalRegistry<AttackVO>.Get<ApplyDamageSignal>().Dispatch(attack);
        Assert.Equal(0f, target.Health);
        Assert.Equal(1, deaths);
    }

    /// <summary>
    /// Layout along x: the hero is never moved, the ally is at 1, a dead enemy at 2, near at 3 and
    /// far at 4.
    /// </summary>
    [Fact]
    public void AHeroAimsAtTheClosestLivingHeroOfTheOtherTeam()
    {
        HeroSpawnService heroes = SpawnServiceWithConfiguration();
        HeroAdapter hero = heroes.GetHero<HeroAdapter>(heroes.AddWithBalancingId(1, 1, 1, Teams.Player));
        HeroAdapter ally = heroes.GetHero<HeroAdapter>(heroes.AddWithBalancingId(2, 1, 1, Teams.Player));
        HeroAdapter dead = heroes.GetHero<HeroAdapter>(heroes.AddWithBalancingId(3, 1, 1, Teams.Enemy));
        HeroAdapter near = heroes.GetHero<HeroAdapter>(heroes.AddWithBalancingId(4, 1, 1, Teams.Enemy));
        HeroAdapter far = heroes.GetHero<HeroAdapter>(heroes.AddWithBalancingId(5, 1, 1, Teams.Enemy));
        ally.UpdatePosition(new RVector3(1, 0, 0));
        dead.UpdatePosition(new RVector3(2, 0, 0));
        // Zero health makes this enemy the closest one that is not alive, so it must be passed
        // over.
        dead.Health = 0;
        near.UpdatePosition(new RVector3(3, 0, 0));
        far.UpdatePosition(new RVector3(4, 0, 0));

        // From the hero, the dead enemy at 2 is skipped and near at 3 is chosen; from far at 4,
        // searching the player team, the ally at 1 is chosen over the unmoved hero.
        Assert.Same(near, TargetingHelper.GetClosestPreferedTarget(hero, heroes.GetSpawnedEnemyHeroes<ITarget>(hero.Team)));
        Assert.Same(ally, TargetingHelper.GetClosestPreferedTarget(far, heroes.GetSpawnedEnemyHeroes<ITarget>(far.Team)));
        // Given the hero's own team, GetNearestTarget returns the ally, so here the team passed is
        // the one searched and the asking hero itself is not returned.
        Assert.Same(ally, ServiceRegistry.Get<TargetService>().GetNearestTarget(hero, hero.Team, hero.Position));
    }
}
