/*
 * Flies the object toward its Target, homing on the target's current position plus a height
 * offset, and on arrival sends a ProjectileHitEvent and destroys itself. Awake hides the object.
 * Init aims it and shows it, and with autoFire set it starts moving; otherwise Fire has to be
 * called. If the target has no hero game object at Init, or the target is null or dead during
 * flight, the object is destroyed without a hit event.
 */
#region

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.General.ReactAssets.Events;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using React;
using UnityEngine;

#endregion

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components
{
	public class ProjectileComponent : BaseBattleComponent
	{
		protected bool isMoving;

		protected float speed;

		[SerializeField]
		protected bool autoFire = true;

		protected Vector3 targetPositionOffset;

		protected Vector3 targetPosition;

		/// <summary>
		/// Horizontal distance below which the projectile counts as having arrived.
		/// </summary>
		public float RequiredDistanceToTarget = 1f;

		protected virtual void Awake()
		{
			gameObject.SetActive(false);
		}

		public virtual void Init(float speed)
		{
			isMoving = false;

			GameObject targetObj = HeroGameObjectManager.Instance.GetHeroGameObject(Target.InGameId);
			if (targetObj != null)
			{
				// Must be set before GetTargetPosition, which adds this offset.
				targetPositionOffset = GetProjectileOffset();

				this.speed = speed;
				targetPosition = GetTargetPosition();
				transform.LookAt(targetPosition);
				gameObject.SetActive(true);

				if (autoFire)
				{
					Fire();
				}
			}
			else
			{
				DestroySelf();
			}
		}

		public virtual void Fire()
		{
			isMoving = true;
		}

		public override void Reset()
		{
		}

		protected virtual Vector3 GetProjectileOffset()
		{
			GameObject targetObj = HeroGameObjectManager.Instance.GetHeroGameObject(Target.InGameId);
			if (targetObj != null)
			{
				var nav = targetObj.GetComponent<UnityEngine.NavMeshAgent>();
				// Aims at 70% of the target's NavMeshAgent height; with a height of 2 the aim
				// point is 1.4 above the target's position.
				var offset = nav.height * 0.7f;
				return new Vector3(0f, offset, 0f);
			}
			return Vector3.zero;
		}

		protected override void DeltaUpdate(float deltaTime)
		{
			if (isMoving)
			{
				if (Target == null || !Target.IsAlive)
				{
					DestroySelf();
					return;
				}

				// Recomputed every frame so the projectile follows a moving target.
				targetPosition = GetTargetPosition();
				MoveToTarget();
				if (HasReachedTarget())
				{
					// Cleared before OnTargetReached, so an override that does not destroy the
					// object will not trigger arrival again.
					isMoving = false;
					OnTargetReached();
				}
			}
		}

		protected virtual Vector3 GetTargetPosition()
		{
			return Target.Position.ToVector3() + targetPositionOffset;
		}

		protected virtual void MoveToTarget()
		{
			// The step uses Time.deltaTime, not the deltaTime passed to DeltaUpdate; at speed 10
			// and a 0.02 s frame it moves 0.2 units.
			transform.position = Vector3.MoveTowards(transform.position, targetPosition, speed * Time.deltaTime);
			transform.LookAt(targetPosition);
		}

		protected virtual void ApplyProjectile()
		{
			ReactEvent.Send(new ProjectileHitEvent() {Attacker = Owner, Target = Target, Spawner = Spawner});
		}

		protected virtual void OnTargetReached()
		{
			ApplyProjectile();
			DestroySelf();
		}

		protected virtual bool HasReachedTarget()
		{
			return GetDistanceToTarget() < RequiredDistanceToTarget;
		}

		protected virtual float GetDistanceToTarget()
		{
			Vector3 fromPositionToTarget = targetPosition - transform.position;
			// Ignoring height means the vertical offset cannot keep the projectile from arriving.
			fromPositionToTarget.y = 0;
			return fromPositionToTarget.magnitude;
		}

		private void OnDrawGizmos()
		{
			Gizmos.color = Color.red;
			Gizmos.DrawWireSphere(transform.position, RequiredDistanceToTarget);
		}
	}
}
