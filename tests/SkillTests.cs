using System;
using System.Collections.Generic;
using System.Linq;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Stacks;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.General.ReactAssets.Events;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using React;
using UnityEngine;
using Xunit;

/// <summary>
/// A fight of chosen heroes (by configuration id, star value and level) on the battle scene of the started game,
/// cleared of the level's wave its drop screen brings: the heroes are placed on the grid as a wave's are, built with
/// their AI and skills, and fight from Start on. It keeps every change of health with its time and the defense and
/// resistance its target had then.
/// </summary>
internal sealed class SkillArena : IDisposable
{
    public sealed class Change
    {
        public float Time;
        public HeroHealthChangedVO Vo;
        public float Defense;
        public float Resistance;
    }

    public readonly List<Change> Changes = new List<Change>();
    public float StartTime;
    private readonly StartedGame game = new StartedGame(StartedGame.SeasonedPlayerDevice);
    private readonly HeroSpawnService heroes = ServiceRegistry.Get<HeroSpawnService>();

    public SkillArena()
    {
        PvEBattle.Load(ExternalDependenciesRegistry.Get<IBattleConfigurationProvider>().GetBattles()[0], 1);
        foreach (HeroAdapter wave in new List<HeroAdapter>(heroes.GetSpawnedHeroes<HeroAdapter>()))
        {
            heroes.RemoveHero(wave.InGameId);
        }
        SignalRegistry<HeroHealthChangedVO>.Get<HeroHealthChangedSignal>().AddListener(vo =>
        {
            HeroAdapter target = heroes.GetHero<HeroAdapter>(vo.TargetIngameId);
            Changes.Add(new Change { Time = Time.time, Vo = vo, Defense = target.Defense.GetFinalValue(), Resistance = target.Resistance.GetFinalValue() });
        });
    }

    public List<string> Log
    {
        get { return game.Log; }
    }

    /// <summary>
    /// Places a hero of the configuration for the team, beside the team's heroes placed before.
    /// </summary>
    public HeroAdapter Place(int configId, Teams team, int starLevel = 1, int level = 1)
    {
        BattleFieldGridService grid = ServiceRegistry.Get<BattleFieldGridService>();
        int id = heroes.AddWithBalancingId(configId, starLevel, level, team);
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
        StartTime = Time.time;
        SignalRegistry.Get<BattleStartSuccessSignal>().Dispatch();
    }

    /// <summary>
    /// Runs the fight until the condition holds, for at most the seconds.
    /// </summary>
    public void RunUntil(Func<bool> condition, float seconds)
    {
        float end = Time.time + seconds;
        while (!condition() && Time.time < end)
        {
            PlayerLoop.RunFrame();
        }
    }

    public void Run(float seconds)
    {
        PlayerLoop.RunFor(seconds);
    }

    /// <summary>
    /// The hits of the attacker of an attack type, in order.
    /// </summary>
    public List<Change> Hits(HeroAdapter attacker, AttackTypes attackType)
    {
        return Changes.Where(change => change.Vo.AttackerIngameId == attacker.InGameId && change.Vo.AttackType == attackType).ToList();
    }

    public void Dispose()
    {
        SignalRegistry.Get<StopBattleSignal>().Dispatch();
        PvEBattle.RemoveHeroObjects();
        Assert.DoesNotContain(game.Log, line => line.StartsWith("Exception"));
        game.Dispose();
    }
}

/// <summary>
/// The skill families at work in fights of the game's heroes, on the numbers of the skills' balancing.
/// </summary>
public class SkillTests
{
    private static T Balancing<T>(int skillId) where T : class, ISkillBalancing
    {
        return ServiceRegistry.Get<SkillConfigurationService>().GetSkillConfiguration(skillId).ReactData.GetBalancing<T>();
    }

    /// <summary>
    /// A hit's damage by the damage service's rule: the flat damage and the scaling stat times its factor,
    /// doubled (or more) on a critical hit, reduced by the target's defense.
    /// </summary>
    private static float Damage(SkillArena.Change hit, float flat, float stat, float factor, HeroAdapter attacker, float defense)
    {
        return (flat + stat * factor) * (hit.Vo.CriticalHit ? attacker.Stats.CriticalDamage : 1f) * 100f / (100f + defense);
    }

    [Fact]
    public void HitsAndAnAreaUltimateLowerHealthAndTheUltimateFiresOnlyWhenCharged()
    {
        using (SkillArena arena = new SkillArena())
        {
            HeroAdapter eira = arena.Place(5, Teams.Player);
            HeroAdapter aldric = arena.Place(1, Teams.Player);
            HeroAdapter enemy1 = arena.Place(4, Teams.Enemy);
            HeroAdapter enemy2 = arena.Place(5, Teams.Enemy);
            IReactSkillEntity ultimate = ServiceRegistry.Get<BattleSkillService>().GetUltimateSkill(eira);
            List<float> activated = new List<float>();
            float finished = 0;
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillActivatedSignal>().AddListener(skill => { if (skill == ultimate) activated.Add(Time.time); });
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillFinishedSignal>().AddListener(skill => { if (skill == ultimate) finished = Time.time; });
            arena.Start();
            SignalRegistry<int, bool>.Get<UltimateSkillRequestedSignal>().Dispatch(eira.InGameId, true);

            float globalCooldown = ServiceRegistry.Get<UltimateSkillService>().GetRemainingGlobalCooldown();
            arena.Run(globalCooldown - 0.1f);
            Assert.Empty(activated);
            arena.RunUntil(() => finished > 0, 2f);
            Assert.InRange(activated.Single() - arena.StartTime, globalCooldown, globalCooldown + 0.1f);

            MagicAttackBalancing burst = Balancing<MagicAttackBalancing>(4);
            List<SkillArena.Change> burstHits = arena.Hits(eira, AttackTypes.Ability).Where(hit => hit.Time <= finished).ToList();
            Assert.Equal(new[] { enemy1.InGameId, enemy2.InGameId }, burstHits.Select(hit => hit.Vo.TargetIngameId).OrderBy(id => id));
            Assert.All(burstHits, hit => Assert.Equal(Damage(hit, burst.MagicDamage, eira.AbilityPower.GetFinalValue(), burst.AbilityPowerFactor, eira, hit.Resistance), hit.Vo.Amount, 2));

            NormalAttackBalancing strike = Balancing<NormalAttackBalancing>(1);
            List<SkillArena.Change> strikes = arena.Hits(aldric, AttackTypes.Melee);
            Assert.NotEmpty(strikes);
            Assert.All(strikes, hit => Assert.Equal(Damage(hit, strike.AttackDamage, aldric.AttackDamage.GetFinalValue(), strike.AttackDamageFactor, aldric, hit.Defense), hit.Vo.Amount, 2));

            SignalRegistry<int, bool>.Get<UltimateSkillRequestedSignal>().Dispatch(eira.InGameId, true);
            arena.Run(1f);
            Assert.Single(activated);
            Assert.InRange(ultimate.RemainingCooldown, 0.1f, ultimate.Cooldown);
        }
    }

    [Fact]
    public void ADamageOverTimeTicksAndAStunStopsTheTargetsAttacksForItsDuration()
    {
        using (SkillArena arena = new SkillArena())
        {
            HeroAdapter dara = arena.Place(4, Teams.Player);
            HeroAdapter brynn = arena.Place(2, Teams.Player);
            HeroAdapter aldric = arena.Place(1, Teams.Enemy);
            arena.Start();
            arena.RunUntil(() => aldric.IsStunned, 3f);
            float stunned = Time.time;
            float duration = Balancing<DurationBalancing>(9).Duration;
            arena.Run(duration + 0.2f);

            Assert.False(aldric.IsStunned);
            Assert.Empty(arena.Hits(aldric, AttackTypes.Melee).Where(hit => hit.Time > stunned + 0.1f && hit.Time < stunned + duration));

            MagicAttackBalancing ignite = Balancing<MagicAttackBalancing>(6);
            List<SkillArena.Change> ticks = arena.Hits(dara, AttackTypes.Ability);
            Assert.InRange(ticks.Count, 2, 5);
            Assert.All(ticks, tick => Assert.Equal(Damage(tick, ignite.MagicDamage, dara.AbilityPower.GetFinalValue(), ignite.AbilityPowerFactor, dara, tick.Resistance), tick.Vo.Amount, 2));
            float interval = Balancing<IntervalBalancing>(6).Interval;
            for (int i = 1; i < ticks.Count; i++)
            {
                Assert.Equal(interval, ticks[i].Time - ticks[i - 1].Time, 1);
            }
        }
    }

    [Fact]
    public void HealAndLifeStealRaiseHealthAndThornsDamageTheAttacker()
    {
        using (SkillArena arena = new SkillArena())
        {
            HeroAdapter brynn = arena.Place(2, Teams.Player, 3, 10);
            HeroAdapter eira = arena.Place(5, Teams.Player);
            HeroAdapter fenn = arena.Place(6, Teams.Enemy);
            brynn.Health = brynn.BaseHealth / 2;
            arena.Start();
            arena.Run(3f);

            HealBalancing mending = Balancing<HealBalancing>(8);
            SkillArena.Change heal = arena.Changes.First(change => change.Vo.AttackType == AttackTypes.HEAL && change.Vo.AttackerIngameId == eira.InGameId);
            Assert.Equal(brynn.InGameId, heal.Vo.TargetIngameId);
            Assert.Equal(-(mending.HealAmount + eira.AbilityPower.GetFinalValue() * mending.AbilityPowerFactor), heal.Vo.Amount, 2);

            float lifeSteal = Balancing<LifeStealBalancing>(7).LifeStealPercentage;
            SkillArena.Change stolen = arena.Changes.First(change => change.Vo.AttackType == AttackTypes.HEAL && change.Vo.TargetIngameId == brynn.InGameId && change.Vo.AttackerIngameId == fenn.InGameId);
            SkillArena.Change bite = arena.Hits(brynn, AttackTypes.Melee).Last(hit => hit.Time <= stolen.Time);
            Assert.Equal(-bite.Vo.Amount * lifeSteal, stolen.Vo.Amount, 2);

            float reflection = Balancing<DamageReflectBalancing>(11).DamageReflectionPercentage;
            List<SkillArena.Change> reflected = arena.Hits(fenn, AttackTypes.Ability);
            Assert.NotEmpty(reflected);
            Assert.All(reflected, hit =>
            {
                Assert.Equal(DamageTypes.TrueDamage, hit.Vo.DamageType);
                Assert.Contains(arena.Changes, taken => taken.Vo.TargetIngameId == fenn.InGameId && taken.Vo.AttackerIngameId == hit.Vo.TargetIngameId
                    && taken.Vo.AttackType == AttackTypes.Melee && taken.Time <= hit.Time
                    && Math.Abs(taken.Vo.Amount * reflection * (hit.Vo.CriticalHit ? fenn.Stats.CriticalDamage : 1f) - hit.Vo.Amount) < 0.01f);
            });
        }
    }

    [Fact]
    public void ABuffAndADebuffChangeTheirAttributeUntilTheyExpire()
    {
        using (SkillArena arena = new SkillArena())
        {
            HeroAdapter aldric = arena.Place(1, Teams.Player);
            HeroAdapter cael = arena.Place(3, Teams.Player);
            HeroAdapter eira = arena.Place(5, Teams.Enemy, 5, 30);
            float aldricDefense = aldric.Defense.GetFinalValue();
            float eiraDefense = eira.Defense.GetFinalValue();
            int shields = 0;
            SignalRegistry<int, bool, HeroModifierTypes>.Get<HeroModifierAddedSignal>().AddListener((id, isBuff, type) => { if (id == aldric.InGameId && type == HeroModifierTypes.Shield) shields++; });
            SignalRegistry.Get<ToggleAutomaticUltimateSkillUsageSignal>().Dispatch();
            arena.Start();

            arena.RunUntil(() => eira.Defense.GetFinalValue() < eiraDefense, 3f);
            float debuffed = Time.time;
            Assert.Equal(eiraDefense * Balancing<DefenseBalancing>(12).Defense, eira.Defense.GetFinalValue(), 2);

            arena.RunUntil(() => shields > 0, 3f);
            Assert.Equal(aldricDefense * Balancing<DefenseBalancing>(3).Defense, aldric.Defense.GetFinalValue(), 2);

            arena.Run(debuffed + Balancing<DurationBalancing>(12).Duration + 0.1f - Time.time);
            Assert.Equal(eiraDefense, eira.Defense.GetFinalValue());
            arena.RunUntil(() => aldric.Defense.GetFinalValue() == aldricDefense, 4f);
            Assert.Equal(aldricDefense, aldric.Defense.GetFinalValue());
        }
    }

    [Fact]
    public void AProjectileHitsWhereItFliesAndStacksAddUpToTheirMaximum()
    {
        using (SkillArena arena = new SkillArena())
        {
            HeroAdapter cael = arena.Place(3, Teams.Player);
            HeroAdapter fenn = arena.Place(6, Teams.Player);
            HeroAdapter aldric = arena.Place(1, Teams.Enemy, 3, 10);
            List<ProjectileHitEvent> landed = new List<ProjectileHitEvent>();
            ReactEvent.Connect<ProjectileHitEvent>(ev => landed.Add((ProjectileHitEvent)ev));
            int furies = 0;
            SignalRegistry<IReactSkillEntity>.Get<SkillActivatedSignal>().AddListener(skill => { if (skill.Configuration.Id == 10) furies++; });
            float baseDamage = fenn.AttackDamage.GetFinalValue();
            arena.Start();
            arena.Run(3f);

            ProjectileHitEvent arrow = landed.First(ev => ev.Attacker.InGameId == cael.InGameId);
            Assert.Same(aldric, arrow.Target);
            NormalAttackBalancing shot = Balancing<NormalAttackBalancing>(5);
            SkillArena.Change hit = arena.Hits(cael, AttackTypes.Ranged).First();
            Assert.Equal(Damage(hit, shot.AttackDamage, cael.AttackDamage.GetFinalValue(), shot.AttackDamageFactor, cael, hit.Defense), hit.Vo.Amount, 2);

            Stack stack = HeroGameObjectManager.Instance.GetHeroGameObject(fenn.InGameId).GetComponentInChildren<Stack>();
            Assert.InRange(furies, 2, stack.MaximalStacks);
            Assert.Equal(furies, stack.CurrentStacks);
            Assert.Equal(baseDamage + furies * Balancing<BuffBalancing>(10).BuffAmount, fenn.AttackDamage.GetFinalValue(), 2);
        }
    }
}
