/*
 * Hashes animator parameter names once when the type loads, so callers pass ints instead of
 * strings. Each name must match a parameter in the hero's animator controller, and the suffix
 * gives the type of parameter that callers set.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers
{
    public class HeroAnimatorParameters
    {
		public static readonly int DeadBool = Animator.StringToHash("Dead");
		public static readonly int MovingBool = Animator.StringToHash("Moving");
		public static readonly int StunnedBool = Animator.StringToHash("Stunned");

		public static readonly int AttackTrigger = Animator.StringToHash("Attack");
		public static readonly int LoopedAttackBool = Animator.StringToHash("LoopedAttack");
		public static readonly int LoopIdleBool = Animator.StringToHash("LoopIdle");
		public static readonly int GetHitTrigger = Animator.StringToHash("GetHit");

		/// <summary>
		/// This is a separate parameter from LoopIdleBool: a trigger named Idle, not the bool named
		/// LoopIdle.
		/// </summary>
		public static readonly int IdleTrigger = Animator.StringToHash("Idle");

		public static readonly int AttackSpeedFloat = Animator.StringToHash("AttackSpeed");
		public static readonly int MoveSpeedFloat = Animator.StringToHash("MoveSpeed");
    }
}
