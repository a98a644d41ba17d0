/*
 * Adapts methods on game components into condition nodes (the If_ classes) and event-receiving
 * nodes (the RecvEvent_ classes) that a React graph can use, each tagged with a ReactNode path.
 * Most If nodes derive from IfBase<T> and return, from ConditionCheck, the bool of one call on the
 * T instance the base exposes as ReflectedObject. Two If nodes derive from the non-generic IfBase
 * instead: OnEnable fetches their component through Reactor.RequireComponent, and ConditionCheck
 * then reads it from a cached field, so enabling must come before the first check. RecvEvent nodes
 * cast the incoming ReactEvent to a concrete event type and return the NodeResult of the
 * component's handler. Fields marked ReactVar are node settings passed unchanged as call
 * arguments, and ToString builds a label from the component and method names.
 */
namespace React
{

     /// <summary>
     /// Shows the pattern most If nodes here follow: the generic argument picks the component type,
     /// ReflectedMethodName gives its method as text, and ConditionCheck makes the call; the node
     /// keeps no state of its own.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Triggers/ReactTrigger/If/HasTarget" )]
     public class If_ReactTrigger_HasTarget : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.ReactTrigger>
     {
          /// <summary>
          /// Parameterless constructor; the node has no fields, so there is nothing to set up.
          /// </summary>
          public If_ReactTrigger_HasTarget()
          {
          }
          /// <summary>
          /// Plain string, so the compiler does not check it against the component; if HasTarget is
          /// renamed, ConditionCheck stops compiling but this text stays stale until edited to
          /// match.
          /// </summary>
          public override string ReflectedMethodName { get { return "HasTarget"; } }
          /// <summary>
          /// Calls the component again on every evaluation and caches nothing, so the result
          /// follows the component's current state.
          /// </summary>
          protected override bool ConditionCheck()
          {
               return ReflectedObject.HasTarget();
          }
          /// <summary>
          /// Appends a fixed tag to the base label; string.Format gets no arguments and the text
          /// has no braces, so it returns " [ReactTrigger.HasTarget]" unchanged after the base text
          /// and a space.
          /// </summary>
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[ReactTrigger.HasTarget]" );
          }
     }

     /// <summary>
     /// Same shape as the ReactTrigger node, but bound to ReduceDamage and filed under a Passive
     /// path; only the generic type, method name and label differ.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Passive/ReduceDamage/If/HasTarget" )]
     public class If_ReduceDamage_HasTarget : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.ReduceDamage>
     {
          public If_ReduceDamage_HasTarget()
          {
          }
          public override string ReflectedMethodName { get { return "HasTarget"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.HasTarget();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[ReduceDamage.HasTarget]" );
          }
     }

     /// <summary>
     /// Target check on SkillAnimator; PassedState below binds to the same component type but takes
     /// a setting.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Animation/SkillAnimator/If/HasTarget" )]
     public class If_SkillAnimator_HasTarget : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.SkillAnimator>
     {
          public If_SkillAnimator_HasTarget()
          {
          }
          public override string ReflectedMethodName { get { return "HasTarget"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.HasTarget();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[SkillAnimator.HasTarget]" );
          }
     }

     /// <summary>
     /// The first node here with a setting: the check depends on both the component's state and the
     /// value stored in the state field.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Animation/SkillAnimator/If/PassedState" )]
     public class If_SkillAnimator_PassedState : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.SkillAnimator>
     {
          /// <summary>
          /// Serialized node setting; if never set it holds the default of AttackAnimationStates,
          /// the enum value 0, and that value is passed on every check.
          /// </summary>
          [ReactVar( false /* isInput */ )]
          public ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.AttackAnimationStates state;
          public If_SkillAnimator_PassedState()
          {
          }
          public override string ReflectedMethodName { get { return "PassedState"; } }
          protected override bool ConditionCheck()
          {
               // Forwards the stored state as the only argument, so two nodes on the same animator
               // with different state values can give different answers.
               return ReflectedObject.PassedState( state );
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[SkillAnimator.PassedState]" );
          }
     }

     /// <summary>
     /// Derives from the non-generic IfBase, so it has no ReflectedObject and does not override
     /// ReflectedMethodName; it locates its Skill itself in OnEnable.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Skill/Skill/If/IsExecuting" )]
     public class If_Skill_IsExecuting : IfBase
     {
          /// <summary>
          /// Not serialized, so it is null after loading and is filled only by OnEnable; it is not
          /// stored with the graph.
          /// </summary>
          [System.NonSerialized]
          private ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Skill skill;
          public If_Skill_IsExecuting()
          {
          }
          /// <summary>
          /// Needs OnEnable to have run first: if skill is still null, the IsExecutingSkill call
          /// throws a NullReferenceException.
          /// </summary>
          protected override bool ConditionCheck()
          {
               // The false start value is always replaced by the next line; it is never returned
               // on its own.
               bool result = false;
               // Calls the same Skill method as If_Skill_IsExecutingSkill, so both nodes give the
               // same answer for the same Skill.
               result = skill.IsExecutingSkill();
               return result;
          }
          /// <summary>
          /// Looks up the Skill on this node's Reactor each time the node is enabled, replacing any
          /// earlier cached reference.
          /// </summary>
          public override void OnEnable()
          {
               skill = this.Reactor.RequireComponent<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Skill>();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Skill.IsExecuting]" );
          }
     }

     /// <summary>
     /// Generic counterpart of If_Skill_IsExecuting: the base class supplies the Skill as
     /// ReflectedObject, so no OnEnable lookup or cached field is needed here.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Skill/Skill/If/IsExecutingSkill" )]
     public class If_Skill_IsExecutingSkill : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Skill>
     {
          public If_Skill_IsExecutingSkill()
          {
          }
          public override string ReflectedMethodName { get { return "IsExecutingSkill"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.IsExecutingSkill();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Skill.IsExecutingSkill]" );
          }
     }

     /// <summary>
     /// Reports IsHeroAlive of the bound Skill; like the other generic nodes, it queries the Skill
     /// directly on each evaluation.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Skill/Skill/If/IsHeroAlive" )]
     public class If_Skill_IsHeroAlive : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Skill>
     {
          public If_Skill_IsHeroAlive()
          {
          }
          public override string ReflectedMethodName { get { return "IsHeroAlive"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.IsHeroAlive();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Skill.IsHeroAlive]" );
          }
     }

     /// <summary>
     /// Same pattern for IsHeroStunned; a node graph can pair it with IsHeroAlive to test two
     /// separate states of the same Skill.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Skill/Skill/If/IsHeroStunned" )]
     public class If_Skill_IsHeroStunned : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Skill>
     {
          public If_Skill_IsHeroStunned()
          {
          }
          public override string ReflectedMethodName { get { return "IsHeroStunned"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.IsHeroStunned();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Skill.IsHeroStunned]" );
          }
     }

     /// <summary>
     /// Forwards IsTargetInRange with no range argument, so any range used comes from the Skill
     /// itself and not from this node.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Skill/Skill/If/IsTargetInRange" )]
     public class If_Skill_IsTargetInRange : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Skill>
     {
          public If_Skill_IsTargetInRange()
          {
          }
          public override string ReflectedMethodName { get { return "IsTargetInRange"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.IsTargetInRange();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Skill.IsTargetInRange]" );
          }
     }

     /// <summary>
     /// HasTarget on Stack, filed under Skills/Stacks; the path differs from the other HasTarget
     /// nodes, but the call works the same way.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Skills/Stacks/Stack/If/HasTarget" )]
     public class If_Stack_HasTarget : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Stacks.Stack>
     {
          public If_Stack_HasTarget()
          {
          }
          public override string ReflectedMethodName { get { return "HasTarget"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.HasTarget();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Stack.HasTarget]" );
          }
     }

     /// <summary>
     /// HasTarget on Stun; the next node queries HasTargetComponent on the same type, a separate
     /// method with its own result.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Hero/Attribute Modifiers/Stun/If/HasTarget" )]
     public class If_Stun_HasTarget : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers.Stun>
     {
          public If_Stun_HasTarget()
          {
          }
          public override string ReflectedMethodName { get { return "HasTarget"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.HasTarget();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Stun.HasTarget]" );
          }
     }

     /// <summary>
     /// Bound to HasTargetComponent on Stun, so renaming that method means updating both the call
     /// and the ReflectedMethodName string.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Hero/Attribute Modifiers/Stun/If/HasTargetComponent" )]
     public class If_Stun_HasTargetComponent : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers.Stun>
     {
          public If_Stun_HasTargetComponent()
          {
          }
          public override string ReflectedMethodName { get { return "HasTargetComponent"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.HasTargetComponent();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Stun.HasTargetComponent]" );
          }
     }

     /// <summary>
     /// First of the Target nodes; every node from here through TargetIsDead binds to the same
     /// Target type under the Target/If path.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Target/If/CanSeeTarget" )]
     public class If_Target_CanSeeTarget : IfBase<Target>
     {
          public If_Target_CanSeeTarget()
          {
          }
          public override string ReflectedMethodName { get { return "CanSeeTarget"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.CanSeeTarget();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Target.CanSeeTarget]" );
          }
     }

     /// <summary>
     /// Evaluating this condition calls ChooseClosestAlly, so whatever that method does runs on
     /// every check, not just once; the node returns its bool.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Target/If/ChooseClosestAlly" )]
     public class If_Target_ChooseClosestAlly : IfBase<Target>
     {
          public If_Target_ChooseClosestAlly()
          {
          }
          public override string ReflectedMethodName { get { return "ChooseClosestAlly"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.ChooseClosestAlly();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Target.ChooseClosestAlly]" );
          }
     }

     /// <summary>
     /// Passes a filter to the Target call; the filter is the only node setting, so the result
     /// depends on it and on the Target's state.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Target/If/ChooseClosestAllyInEnemyDirection" )]
     public class If_Target_ChooseClosestAllyInEnemyDirection : IfBase<Target>
     {
          /// <summary>
          /// Serialized HeroTypes value; if unset it holds the enum value 0, and that is what the
          /// call receives.
          /// </summary>
          [ReactVar( false /* isInput */ )]
          public ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums.HeroTypes excludedTypes;
          public If_Target_ChooseClosestAllyInEnemyDirection()
          {
          }
          public override string ReflectedMethodName { get { return "ChooseClosestAllyInEnemyDirection"; } }
          protected override bool ConditionCheck()
          {
               // Hands excludedTypes to ChooseClosestAllyInEnemyDirection unchanged; the node does
               // no filtering itself.
               return ReflectedObject.ChooseClosestAllyInEnemyDirection(excludedTypes);
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Target.ChooseClosestAllyInEnemyDirection]" );
          }
     }

     /// <summary>
     /// Runs ChooseClosestTarget on each evaluation and reports its bool; a node graph that checks
     /// it more than once calls the method more than once.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Target/If/ChooseClosestTarget" )]
     public class If_Target_ChooseClosestTarget : IfBase<Target>
     {
          public If_Target_ChooseClosestTarget()
          {
          }
          public override string ReflectedMethodName { get { return "ChooseClosestTarget"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.ChooseClosestTarget();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Target.ChooseClosestTarget]" );
          }
     }

     /// <summary>
     /// Target's own HasTarget; same method name as the other HasTarget nodes, but bound to a
     /// different component type.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Target/If/HasTarget" )]
     public class If_Target_HasTarget : IfBase<Target>
     {
          public If_Target_HasTarget()
          {
          }
          public override string ReflectedMethodName { get { return "HasTarget"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.HasTarget();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Target.HasTarget]" );
          }
     }

     /// <summary>
     /// Forwards HasTargetMoved with no arguments, so the node adds no threshold or reference point
     /// of its own.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Target/If/HasTargetMoved" )]
     public class If_Target_HasTargetMoved : IfBase<Target>
     {
          public If_Target_HasTargetMoved()
          {
          }
          public override string ReflectedMethodName { get { return "HasTargetMoved"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.HasTargetMoved();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Target.HasTargetMoved]" );
          }
     }

     /// <summary>
     /// Carries a distance setting, so the answer depends both on the current target and on the
     /// value set on this node.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Target/If/IsNearTarget" )]
     public class If_Target_IsNearTarget : IfBase<Target>
     {
          /// <summary>
          /// Serialized float; if never set it is 0, and IsNearTarget(0) is then called on every
          /// check.
          /// </summary>
          [ReactVar( false /* isInput */ )]
          public float maximalDistance;
          public If_Target_IsNearTarget()
          {
          }
          public override string ReflectedMethodName { get { return "IsNearTarget"; } }
          protected override bool ConditionCheck()
          {
               // Passes maximalDistance on unchanged; the node does no unit conversion or
               // clamping.
               return ReflectedObject.IsNearTarget(maximalDistance);
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Target.IsNearTarget]" );
          }
     }

     /// <summary>
     /// Returns IsNotClosestTarget as is; the node does not negate anything itself.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Target/If/IsNotClosestTarget" )]
     public class If_Target_IsNotClosestTarget : IfBase<Target>
     {
          public If_Target_IsNotClosestTarget()
          {
          }
          public override string ReflectedMethodName { get { return "IsNotClosestTarget"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.IsNotClosestTarget();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Target.IsNotClosestTarget]" );
          }
     }

     /// <summary>
     /// Reports IsTargetAlly; IsTargetEnemy below is a separate call, so the node does not take one
     /// result as the inverse of the other.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Target/If/IsTargetAlly" )]
     public class If_Target_IsTargetAlly : IfBase<Target>
     {
          public If_Target_IsTargetAlly()
          {
          }
          public override string ReflectedMethodName { get { return "IsTargetAlly"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.IsTargetAlly();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Target.IsTargetAlly]" );
          }
     }

     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Target/If/IsTargetEnemy" )]
     public class If_Target_IsTargetEnemy : IfBase<Target>
     {
          public If_Target_IsTargetEnemy()
          {
          }
          public override string ReflectedMethodName { get { return "IsTargetEnemy"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.IsTargetEnemy();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Target.IsTargetEnemy]" );
          }
     }

     /// <summary>
     /// Calls LookAtActiveTarget on every evaluation and passes back its bool, so whatever that
     /// method does happens each time the condition is checked.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Target/If/LookAtActiveTarget" )]
     public class If_Target_LookAtActiveTarget : IfBase<Target>
     {
          public If_Target_LookAtActiveTarget()
          {
          }
          public override string ReflectedMethodName { get { return "LookAtActiveTarget"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.LookAtActiveTarget();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Target.LookAtActiveTarget]" );
          }
     }

     /// <summary>
     /// Uses SetLastAttackedEnemyAsTarget's bool as the condition, so evaluating the node runs that
     /// method on the Target each time.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Target/If/SetLastAttackedEnemyAsTarget" )]
     public class If_Target_SetLastAttackedEnemyAsTarget : IfBase<Target>
     {
          public If_Target_SetLastAttackedEnemyAsTarget()
          {
          }
          public override string ReflectedMethodName { get { return "SetLastAttackedEnemyAsTarget"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.SetLastAttackedEnemyAsTarget();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Target.SetLastAttackedEnemyAsTarget]" );
          }
     }

     /// <summary>
     /// Same pattern with SetLastAttackerAsTarget: the call is made on each check and its return
     /// value is the node's result.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Target/If/SetLastAttackerAsTarget" )]
     public class If_Target_SetLastAttackerAsTarget : IfBase<Target>
     {
          public If_Target_SetLastAttackerAsTarget()
          {
          }
          public override string ReflectedMethodName { get { return "SetLastAttackerAsTarget"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.SetLastAttackerAsTarget();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Target.SetLastAttackerAsTarget]" );
          }
     }

     /// <summary>
     /// Runs SetMainTargetAsTarget on each evaluation and returns its bool; this is the last of the
     /// Set calls bound here.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Target/If/SetMainTargetAsTarget" )]
     public class If_Target_SetMainTargetAsTarget : IfBase<Target>
     {
          public If_Target_SetMainTargetAsTarget()
          {
          }
          public override string ReflectedMethodName { get { return "SetMainTargetAsTarget"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.SetMainTargetAsTarget();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Target.SetMainTargetAsTarget]" );
          }
     }

     /// <summary>
     /// Reports TargetIsDead of the bound Target; IsTargetAlly, IsTargetEnemy and this node can
     /// each be checked in turn on the same component.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Target/If/TargetIsDead" )]
     public class If_Target_TargetIsDead : IfBase<Target>
     {
          public If_Target_TargetIsDead()
          {
          }
          public override string ReflectedMethodName { get { return "TargetIsDead"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.TargetIsDead();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Target.TargetIsDead]" );
          }
     }

     /// <summary>
     /// HasTarget on TimedEffectSpawner, filed under the Effect path; the same pattern as the other
     /// HasTarget nodes, on a different type.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Effect/TimedEffectSpawner/If/HasTarget" )]
     public class If_TimedEffectSpawner_HasTarget : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect.TimedEffectSpawner>
     {
          public If_TimedEffectSpawner_HasTarget()
          {
          }
          public override string ReflectedMethodName { get { return "HasTarget"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.HasTarget();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[TimedEffectSpawner.HasTarget]" );
          }
     }

     /// <summary>
     /// HasTarget on TrueDamage, filed under Damaging; ReduceDamage has its own node earlier under
     /// the Passive path.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Damaging/TrueDamage/If/HasTarget" )]
     public class If_TrueDamage_HasTarget : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.TrueDamage>
     {
          public If_TrueDamage_HasTarget()
          {
          }
          public override string ReflectedMethodName { get { return "HasTarget"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.HasTarget();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[TrueDamage.HasTarget]" );
          }
     }

     /// <summary>
     /// First of the Variables nodes; each passes a variable name, and for most a compare value, to
     /// one Variables method.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Memory/Variables/If/GetFlag" )]
     public class If_Variables_GetFlag : IfBase<Variables>
     {
          /// <summary>
          /// Serialized variable name; if never set it is null, and that null is passed to GetFlag
          /// as is.
          /// </summary>
          [ReactVar( false /* isInput */ )]
          public string v_name;
          public If_Variables_GetFlag()
          {
          }
          public override string ReflectedMethodName { get { return "GetFlag"; } }
          protected override bool ConditionCheck()
          {
               // The node returns GetFlag's bool and adds no default, so how a missing name is
               // handled depends on GetFlag.
               return ReflectedObject.GetFlag(v_name);
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Variables.GetFlag]" );
          }
     }

     /// <summary>
     /// Compares through NumberEquals with float arguments; the node passes value as stored and
     /// does no rounding of its own.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Memory/Variables/If/NumberEquals" )]
     public class If_Variables_NumberEquals : IfBase<Variables>
     {
          [ReactVar( false /* isInput */ )]
          public string v_name;
          /// <summary>
          /// Serialized float compare value; it defaults to 0, so an unset node calls
          /// NumberEquals(v_name, 0).
          /// </summary>
          [ReactVar( false /* isInput */ )]
          public float value;
          public If_Variables_NumberEquals()
          {
          }
          public override string ReflectedMethodName { get { return "NumberEquals"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.NumberEquals(v_name, value);
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Variables.NumberEquals]" );
          }
     }

     /// <summary>
     /// Strict greater-than variant; the name and value fields and the way they are passed match
     /// the equality node.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Memory/Variables/If/NumberGreaterThan" )]
     public class If_Variables_NumberGreaterThan : IfBase<Variables>
     {
          [ReactVar( false /* isInput */ )]
          public string v_name;
          [ReactVar( false /* isInput */ )]
          public float value;
          public If_Variables_NumberGreaterThan()
          {
          }
          public override string ReflectedMethodName { get { return "NumberGreaterThan"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.NumberGreaterThan(v_name, value);
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Variables.NumberGreaterThan]" );
          }
     }

     /// <summary>
     /// Greater-than-or-equal variant; the only difference from the previous node is the method
     /// called.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Memory/Variables/If/NumberGreaterThanOrEqualTo" )]
     public class If_Variables_NumberGreaterThanOrEqualTo : IfBase<Variables>
     {
          [ReactVar( false /* isInput */ )]
          public string v_name;
          [ReactVar( false /* isInput */ )]
          public float value;
          public If_Variables_NumberGreaterThanOrEqualTo()
          {
          }
          public override string ReflectedMethodName { get { return "NumberGreaterThanOrEqualTo"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.NumberGreaterThanOrEqualTo(v_name, value);
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Variables.NumberGreaterThanOrEqualTo]" );
          }
     }

     /// <summary>
     /// Strict less-than variant, passing the same two settings in the same order.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Memory/Variables/If/NumberLessThan" )]
     public class If_Variables_NumberLessThan : IfBase<Variables>
     {
          [ReactVar( false /* isInput */ )]
          public string v_name;
          [ReactVar( false /* isInput */ )]
          public float value;
          public If_Variables_NumberLessThan()
          {
          }
          public override string ReflectedMethodName { get { return "NumberLessThan"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.NumberLessThan(v_name, value);
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Variables.NumberLessThan]" );
          }
     }

     /// <summary>
     /// Less-than-or-equal variant; the same name and value settings as the other Number nodes.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Memory/Variables/If/NumberLessThanOrEqualTo" )]
     public class If_Variables_NumberLessThanOrEqualTo : IfBase<Variables>
     {
          [ReactVar( false /* isInput */ )]
          public string v_name;
          [ReactVar( false /* isInput */ )]
          public float value;
          public If_Variables_NumberLessThanOrEqualTo()
          {
          }
          public override string ReflectedMethodName { get { return "NumberLessThanOrEqualTo"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.NumberLessThanOrEqualTo(v_name, value);
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Variables.NumberLessThanOrEqualTo]" );
          }
     }

     /// <summary>
     /// Takes three settings, passed to NumberNear in order: name, value, delta.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Memory/Variables/If/NumberNear" )]
     public class If_Variables_NumberNear : IfBase<Variables>
     {
          [ReactVar( false /* isInput */ )]
          public string v_name;
          [ReactVar( false /* isInput */ )]
          public float value;
          /// <summary>
          /// Serialized float with a default of 0; unless set on the node, NumberNear receives 0 as
          /// its third argument.
          /// </summary>
          [ReactVar( false /* isInput */ )]
          public float delta;
          public If_Variables_NumberNear()
          {
          }
          public override string ReflectedMethodName { get { return "NumberNear"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.NumberNear(v_name, value, delta);
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Variables.NumberNear]" );
          }
     }

     /// <summary>
     /// Here value is a string, not a float; both v_name and value default to null if never set.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Memory/Variables/If/StringEquals" )]
     public class If_Variables_StringEquals : IfBase<Variables>
     {
          [ReactVar( false /* isInput */ )]
          public string v_name;
          [ReactVar( false /* isInput */ )]
          public string value;
          public If_Variables_StringEquals()
          {
          }
          public override string ReflectedMethodName { get { return "StringEquals"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.StringEquals(v_name, value);
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[Variables.StringEquals]" );
          }
     }

     /// <summary>
     /// Non-generic like If_Skill_IsExecuting: it caches a WinConditionChecker from the Reactor in
     /// OnEnable, and despite its different path it calls AllEnemyUnitsDead.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "WinConditionChecker/If/AllEnemiesUnitsDead" )]
     public class If_WinConditionChecker_AllEnemiesUnitsDead : IfBase
     {
          /// <summary>
          /// Not serialized, so it is null until OnEnable runs and is not saved with the graph.
          /// </summary>
          [System.NonSerialized]
          private ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Utils.WinConditionChecker winconditionchecker;
          public If_WinConditionChecker_AllEnemiesUnitsDead()
          {
          }
          /// <summary>
          /// Throws a NullReferenceException if checked before OnEnable has stored
          /// winconditionchecker.
          /// </summary>
          protected override bool ConditionCheck()
          {
               bool result = false;
               // Calls the same method as If_WinConditionChecker_AllEnemyUnitsDead, so the two
               // nodes agree for the same checker.
               result = winconditionchecker.AllEnemyUnitsDead();
               return result;
          }
          /// <summary>
          /// Looks up the checker on each enable, so a replaced component on the Reactor is picked
          /// up the next time the node is enabled.
          /// </summary>
          public override void OnEnable()
          {
               winconditionchecker = this.Reactor.RequireComponent<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Utils.WinConditionChecker>();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[WinConditionChecker.AllEnemiesUnitsDead]" );
          }
     }

     /// <summary>
     /// Generic form of the same check; the base class supplies the WinConditionChecker, so there
     /// is no OnEnable or cached field.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "WinConditionChecker/If/AllEnemyUnitsDead" )]
     public class If_WinConditionChecker_AllEnemyUnitsDead : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Utils.WinConditionChecker>
     {
          public If_WinConditionChecker_AllEnemyUnitsDead()
          {
          }
          public override string ReflectedMethodName { get { return "AllEnemyUnitsDead"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.AllEnemyUnitsDead();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[WinConditionChecker.AllEnemyUnitsDead]" );
          }
     }

     /// <summary>
     /// Friendly-side check on the same WinConditionChecker type; it pairs with the enemy node
     /// above.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "WinConditionChecker/If/AllFriendlyUnitsDead" )]
     public class If_WinConditionChecker_AllFriendlyUnitsDead : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Utils.WinConditionChecker>
     {
          public If_WinConditionChecker_AllFriendlyUnitsDead()
          {
          }
          public override string ReflectedMethodName { get { return "AllFriendlyUnitsDead"; } }
          protected override bool ConditionCheck()
          {
               return ReflectedObject.AllFriendlyUnitsDead();
          }
          public override string ToString()
          {
               return base.ToString() + " " + string.Format( "[WinConditionChecker.AllFriendlyUnitsDead]" );
          }
     }

     /// <summary>
     /// First event node: the first generic argument is the handler component and the second is the
     /// event type the handler is written for.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Animation/AnimatorEventListener/RecvEvent/OnAnimationStateChanged" )]
     public class RecvEvent_AnimatorEventListener_OnAnimationStateChanged : RecvEvent<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.AnimatorEventListener, ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.AnimationStateChangedEvent>
     {
          public RecvEvent_AnimatorEventListener_OnAnimationStateChanged()
          {
          }
          public override string ReflectedMethodName { get { return "OnAnimationStateChanged"; } }
          /// <summary>
          /// Returns the handler's NodeResult unchanged, so the component decides what the node
          /// reports.
          /// </summary>
          protected override NodeResult DispatchEvent( ReactEvent ev) {
               // The explicit cast throws InvalidCastException if ev is not an
               // AnimationStateChangedEvent or a subtype of it.
               return ReflectedObject.OnAnimationStateChanged( ( ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.AnimationStateChangedEvent )ev  );
          }
          public override string ToString()
          {
               // Builds the label from the event type's short name, giving "RecvEvent:
               // AnimationStateChangedEvent > AnimatorEventListener.OnAnimationStateChanged";
               // unlike the If nodes, it does not include base.ToString().
               return "RecvEvent: " + typeof( ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.AnimationStateChangedEvent ).Name + " > AnimatorEventListener.OnAnimationStateChanged";
          }
     }

     /// <summary>
     /// Same component and event type as the node above, but it forwards an extra state setting to
     /// another handler.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Animation/AnimatorEventListener/RecvEvent/OnAnimationStateEntered" )]
     public class RecvEvent_AnimatorEventListener_OnAnimationStateEntered : RecvEvent<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.AnimatorEventListener, ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.AnimationStateChangedEvent>
     {
          /// <summary>
          /// Serialized HeroAnimationStates; if unset it holds the enum value 0, and each
          /// dispatched event is handled with that value.
          /// </summary>
          [ReactVar( false /* isInput */ )]
          public ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers.HeroAnimationStates desiredState;
          public RecvEvent_AnimatorEventListener_OnAnimationStateEntered()
          {
          }
          public override string ReflectedMethodName { get { return "OnAnimationStateEntered"; } }
          protected override NodeResult DispatchEvent( ReactEvent ev) {
               // Passes the cast event first and desiredState second, in the order
               // OnAnimationStateEntered declares them.
               return ReflectedObject.OnAnimationStateEntered( ( ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.AnimationStateChangedEvent )ev , desiredState );
          }
          public override string ToString()
          {
               return "RecvEvent: " + typeof( ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.AnimationStateChangedEvent ).Name + " > AnimatorEventListener.OnAnimationStateEntered";
          }
     }

     /// <summary>
     /// Routes HeroReceivedAttackEvent to AttackBlocker.BlockAttack along with the attack type set
     /// on the node.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Passive/AttackBlocker/RecvEvent/BlockAttack" )]
     public class RecvEvent_AttackBlocker_BlockAttack : RecvEvent<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.AttackBlocker, ElroRia.RiftWorlds.General.ReactAssets.Events.HeroReceivedAttackEvent>
     {
          /// <summary>
          /// Serialized AttackTypes value; it defaults to enum value 0 and is passed on every
          /// event.
          /// </summary>
          [ReactVar( false /* isInput */ )]
          public ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers.AttackTypes type;
          public RecvEvent_AttackBlocker_BlockAttack()
          {
          }
          public override string ReflectedMethodName { get { return "BlockAttack"; } }
          protected override NodeResult DispatchEvent( ReactEvent ev) {
               // Throws InvalidCastException for any event that is not a HeroReceivedAttackEvent
               // or subtype; the type setting is only passed along.
               return ReflectedObject.BlockAttack( ( ElroRia.RiftWorlds.General.ReactAssets.Events.HeroReceivedAttackEvent )ev , type );
          }
          public override string ToString()
          {
               return "RecvEvent: " + typeof( ElroRia.RiftWorlds.General.ReactAssets.Events.HeroReceivedAttackEvent ).Name + " > AttackBlocker.BlockAttack";
          }
     }

     /// <summary>
     /// ColdSnap is referenced under ElroRia.RiftWorlds.CoreLoop, while StackUpdatedEvent is under
     /// ElroRia.RiftWorlds.Assets.Scripts.CoreLoop. Each name must match where its type is
     /// actually declared.
     /// </summary>
     [System.Serializable, ReactNode( true /* auto */, null /* icon */, path = "Skills/Stacks/ColdSnap/RecvEvent/OnStackChanged" )]
     public class RecvEvent_ColdSnap_OnStackChanged : RecvEvent<ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Stacks.ColdSnap, ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.StackUpdatedEvent>
     {
          public RecvEvent_ColdSnap_OnStackChanged()
          {
          }
          public override string ReflectedMethodName { get { return "OnStackChanged"; } }
          protected override NodeResult DispatchEvent( ReactEvent ev) {
               // Casts to StackUpdatedEvent and returns ColdSnap's NodeResult; an event of another
               // type throws InvalidCastException.
               return ReflectedObject.OnStackChanged( ( ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.StackUpdatedEvent )ev  );
          }
          public override string ToString()
          {
               // Uses the StackUpdatedEvent name in the label, giving "RecvEvent:
               // StackUpdatedEvent > ColdSnap.OnStackChanged".
               return "RecvEvent: " + typeof( ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.StackUpdatedEvent ).Name + " > ColdSnap.OnStackChanged";
          }
     }

}
