using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React;
using ElroRia.RiftWorlds.GeneralUtilities;
using React;
using UnityEngine;

/// <summary>
/// Walks a hero to its target on its navigation agent, at the hero's move speed, and turns it to face
/// the target. A hero that stands blocks the others' way as an obstacle instead of walking as an agent.
/// </summary>
[ReactExpose]
public class Navigation : ReactBehaviour
{
    /// <summary>
    /// Less than this from where it was at the last check, a hero that should walk is stuck.
    /// </summary>
    private const float StuckDistance = 0.01f;

    private NavMeshAgent agent;
    private NavMeshObstacle obstacle;
    private Vector3 lastCheckedPosition;

    protected override void Awake()
    {
        base.Awake();
        agent = GetComponent<NavMeshAgent>();
        obstacle = GetComponent<NavMeshObstacle>();
    }

    public void MoveToTarget()
    {
        if (HasTarget())
        {
            DeActivateNavMeshObstacle();
            agent.speed = Hero.GetBattleAttribute(ModifiableValueTypes.MovementSpeed).GetFinalValue();
            agent.isStopped = false;
            agent.SetDestination(CurrentTarget.Position.ToVector3());
        }
    }

    public void Stop()
    {
        agent.isStopped = true;
    }

    public void ResetPath()
    {
        agent.ResetPath();
    }

    public bool IsMoving()
    {
        return agent.enabled && agent.hasPath && !agent.isStopped && agent.remainingDistance > agent.stoppingDistance;
    }

    public bool AmIStuck()
    {
        bool stuck = IsMoving() && (transform.position - lastCheckedPosition).magnitude < StuckDistance;
        lastCheckedPosition = transform.position;
        return stuck;
    }

    public void LookAtActiveTarget()
    {
        if (HasTarget())
        {
            Vector3 targetPosition = CurrentTarget.Position.ToVector3();
            targetPosition.y = transform.position.y;
            transform.LookAt(targetPosition);
        }
    }

    public void ActivateNavMeshObstacle()
    {
        agent.enabled = false;
        obstacle.enabled = true;
    }

    public void DeActivateNavMeshObstacle()
    {
        obstacle.enabled = false;
        agent.enabled = true;
    }

    /// <summary>
    /// Takes the hero off navigation altogether, neither walking nor in the way.
    /// </summary>
    public void DisableNavMesh()
    {
        agent.enabled = false;
        obstacle.enabled = false;
    }
}
