/*
 * Action node for TimedEffectSpawner.SpawnAtHeroPosition: ExecuteFunction hands effectName, label,
 * offset, stickToHero and requiresLivingTarget to it in that order. Unlike the bone variant, it
 * takes no boneName.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Effect/TimedEffectSpawner/Function/SpawnAtHeroPosition")]
    public class Function_TimedEffectSpawner_SpawnAtHeroPosition : Function<TimedEffectSpawner> {

        /// <summary>
        /// ReactVar comes before EffectReference here and after it on sibling nodes; C# gives
        /// attribute order no meaning.
        /// </summary>
        [ReactVar(false)]
        [ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers.EffectReference]
        public string effectName;
        [ReactVar(false)]
        public string label;
        [ReactVar(false)]
        public UnityEngine.Vector3 offset;
        /// <summary>
        /// The two bools are adjacent in the call, so swapping stickToHero and requiresLivingTarget
        /// would compile and change behaviour silently.
        /// </summary>
        [ReactVar(false)]
        public bool stickToHero;
        [ReactVar(false)]
        public bool requiresLivingTarget;

        public Function_TimedEffectSpawner_SpawnAtHeroPosition() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "SpawnAtHeroPosition";
            }
        }
        
        protected override void ExecuteFunction() {
            ReflectedObject.SpawnAtHeroPosition(effectName, label, offset, stickToHero, requiresLivingTarget);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[TimedEffectSpawner.SpawnAtHeroPosition]");
        }
    }
}
