/*
 * Handles a hero's target selection for the graph. Selector methods pick a target from the hero's
 * own data or from the spawn and target services and report whether one was found, while query
 * methods test the current target's visibility, team, distance, death and movement. Setting
 * CurrentTarget also points the optional HeadIK at the target's game object. During the fight
 * phase, Update runs a timer that clears the hero's preferred target type after the configured
 * interval.
 */
using System;
using DG.Tweening;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React;
using ElroRia.RiftWorlds.Assets.Tools.Scripts;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using React;
using UnityEngine;

[ReactExpose]
public class Target : ReactBehaviour
{
    /// <summary>
    /// This is compared against squared distances, so no square root is needed; 0.25 is 0.5
    /// squared, so a move counts only beyond 0.5 units.
    /// </summary>
    private const float MinDistanceForMoveSquared = 0.25f;

    private HeadIK hik;
    private float timerToSwitchTarget;
    private ITimeScaleProvider timeScaleProvider;
    private Vector3 lastPosition;
    private bool movedThisFrame;

    protected override ITarget CurrentTarget
    {
        get { return base.CurrentTarget; }
        set
        {
            // Without a HeadIK, only the base target changes. With one, a target whose hero game
            // object is not found sets the IK target to null.
            if (hik != null)
            {
                if (value == null)
                    hik.SetTarget(null);
                else
                    hik.SetTarget(HeroGameObjectManager.Instance.GetHeroGameObject(value.InGameId)?.transform);
            }

            base.CurrentTarget = value;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        hik = GetComponent<HeadIK>();
        if (hik)
        {
            hik.enabled = false;
        }

        timerToSwitchTarget = 0;
        timeScaleProvider = ExternalDependenciesRegistry.Get<ITimeScaleProvider>();
    }

    private void OnEnable()
    {
        ReactEvent.Connect<HeroDiedEvent>(OnHeroDied);
    }

    private void OnDisable()
    {
        ReactEvent.Disconnect<HeroDiedEvent>(OnHeroDied);
    }

    private void OnHeroDied(ReactEvent e)
    {
        HeroDiedEvent ev = (HeroDiedEvent) e;
        // Only this hero's own death clears the head IK target; the stored CurrentTarget is left
        // unchanged.
        if (ev.Id == reactData.Hero.InGameId
            && hik != null)
        {
            hik.SetTarget(null);
        }
    }

    private void Update()
    {
        // Reset at the start of every frame, so once HasTargetMoved detects a move, later checks
        // in the same frame also return true.
        movedThisFrame = false;

        // The timer runs only during the fight phase, while the current target is not an ally and
        // the hero still has a preferred target type.
        if (!ModelRegistry.Get<BattleModel>().Phase.Equals(BattlePhases.FIGHT) ||
            (HasTarget() && CurrentTarget.Team == reactData.Hero.Team) ||
            reactData.Hero.PreferredTargetType == AttackPreferences.None)
        {
            return;
        }

        timerToSwitchTarget += Time.deltaTime * this.timeScaleProvider.GetInversedTimeScale();

        // When the timer reaches the configured interval, it restarts from zero and the preferred
        // target type is cleared. This also stops the timer until a preference is set again.
        if (timerToSwitchTarget >=
            ExternalDependenciesRegistry.Get<IBattleSystemConfigurationProvider>().GetSwitchTargetTimer())
        {
            timerToSwitchTarget = 0;
            reactData.Hero.PreferredTargetType = AttackPreferences.None;
        }
    }

    public bool CanSeeTarget()
    {
        if (HasTarget())
        {
            // Layer 9 is left out of the line cast. Both ends are lifted by one unit on y, and a
            // collider on any other layer between them counts as blocking sight.
            var mask = ~(1 << 9);

            Vector3 ownPosition = transform.position + new Vector3(0, 1f, 0);
            Vector3 targetPosition = CurrentTarget.Position.ToVector3() + new Vector3(0, 1f, 0);
            var isEnemyVisible = !Physics.Linecast(ownPosition, targetPosition, mask);
            return isEnemyVisible;
        }

        return false;
    }

    public void SetMeAsTarget()
    {
        this.CurrentTarget = reactData.Hero;
    }

    public bool SetMainTargetAsTarget()
    {
        if (reactData.Hero.CurrentTarget != null)
        {
            this.CurrentTarget = reactData.Hero.CurrentTarget;
            return true;
        }
        return false;
    }

    public bool SetLastAttackerAsTarget()
    {
        if (reactData.Hero.LastReceivedAttack != null)
        {
            // The attacker is looked up by in-game id and is taken as the target only while alive.
            ITarget attacker = ServiceRegistry.Get<HeroSpawnService>().GetHero<ITarget>(reactData.Hero.LastReceivedAttack.AttackerIngameId);
            if (attacker.IsAlive)
            {
                this.CurrentTarget = attacker;
                return true;
            }
        }

        return false;
    }

    public bool SetLastAttackedEnemyAsTarget()
    {
        if (reactData.Hero.LastAttack != null)
        {
            // Unlike the last attacker, the last attacked target is assigned without a liveness
            // check, and the method returns true whenever a last attack exists.
            ITarget target = ServiceRegistry.Get<HeroSpawnService>().GetHero<ITarget>(reactData.Hero.LastAttack.TargetIngameId);
            this.CurrentTarget = target;
            return true;
        }

        return false;

    }

    public bool ChooseClosestTarget()
    {
        CurrentTarget =
            TargetingHelper.GetClosestPreferedTarget(reactData.Hero, ServiceRegistry.Get<HeroSpawnService>().GetSpawnedEnemyHeroes<ITarget>(reactData.Hero.Team));

        return HasTarget();
    }

    public bool ChooseClosestAllyInEnemyDirection(HeroTypes excludedTypes)
    {
        CurrentTarget = ServiceRegistry.Get<TargetService>().GetClosestAllyInEnemyDirection(reactData.Hero, transform.forward.ToRVector3(), excludedTypes);
        return HasTarget();
    }

    public bool ChooseClosestAlly()
    {
        CurrentTarget = ServiceRegistry.Get<TargetService>().GetNearestTarget(reactData.Hero, reactData.Hero.Team, reactData.Hero.Position);
        return HasTarget();
    }

    public bool IsNotClosestTarget()
    {
        return CurrentTarget != TargetingHelper.GetClosestPreferedTarget(reactData.Hero, ServiceRegistry.Get<HeroSpawnService>().GetSpawnedEnemyHeroes<ITarget>(reactData.Hero.Team));
    }

    public bool TargetIsDead()
    {
        // Returns true when there is no target at all, so a missing target counts as dead.
        return !HasTarget() || !CurrentTarget.IsAlive;
    }

    public bool HasTargetMoved()
    {
        if (movedThisFrame)
        {
            return true;
        }

        if (HasTarget())
        {
            // Compares against the position recorded at the last detected move, not at the
            // previous frame, so slow drift adds up. lastPosition starts at the origin, so the
            // first check against a distant target reports a move.
            float sqrMagnitude = (CurrentTarget.Position.ToVector3() - lastPosition).sqrMagnitude;

            if (sqrMagnitude > MinDistanceForMoveSquared)
            {
                lastPosition = CurrentTarget.Position.ToVector3();
                movedThisFrame = true;
            }
        }

        return movedThisFrame;
    }

    /// <summary>
    /// Sets LookAt to active target. Returns false when no valid target was found.
    /// </summary>
    public bool LookAtActiveTarget()
    {
        if (HasTarget())
        {
            reactData.ModelGameObject.transform.DOLookAt(this.CurrentTarget.Position.ToVector3(), MinDistanceForMoveSquared);
            return true;
        }

        return false;
    }

    public bool IsTargetAlly()
    {
        return (HasTarget() && reactData.Hero.Team == CurrentTarget.Team);
    }

    public bool IsTargetEnemy()
    {
        return (HasTarget() && reactData.Hero.Team != CurrentTarget.Team);
    }

    public bool IsNearTarget(float maximalDistance)
    {
        return HasTarget() && Vector3.Distance(transform.position, CurrentTarget.Position.ToVector3()) <= maximalDistance;
    }
}
