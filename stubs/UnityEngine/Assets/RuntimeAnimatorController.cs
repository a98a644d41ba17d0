// Stand-in for the Unity engine: RuntimeAnimatorController, an animator controller asset. It is a JSON asset
// that declares its parameters and the states of its base layer, each with its clip (whose length is the
// state's time), the StateMachineBehaviours the state calls (held inside the asset) and the clip's events:
//   {"$type": "UnityEngine.RuntimeAnimatorController",
//    "m_Parameters": [{"name": "AttackSpeed", "type": "Float", "defaultFloat": 1}],
//    "m_States": [{"name": "Idle", "clip": {"$asset": "Animation/Idle"}, "loop": true},
//                 {"name": "PreAttack", "clip": {"$asset": "Animation/PreAttack"}, "speedParameter": "AttackSpeed",
//                  "next": "PostAttack", "behaviours": [{"$type": "Namespace.SomeBehaviour", "field": 1}],
//                  "events": [{"time": 0.8, "function": "DispatchEvent", "stringParameter": "Hit"}]},
//                 {"name": "GetHit", "clip": {"$asset": "Animation/GetHit"}, "trigger": "GetHit", "next": "Idle"}]}
// The first state is the default one. A state that does not loop moves on to "next" when its clip has played;
// a state with a "trigger" is entered from any state when that trigger is set. An event's time is a share of
// the clip (0 to 1). Clips are blank placeholders, a second long, unless an override controller replaces them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        [Serializable]
        internal sealed class ClipEvent
        {
            public float time = 0f;
            public string function = "";
            public string stringParameter = "";
        }

        [Serializable]
        internal sealed class State
        {
            public string name = "";
            public AnimationClip clip;
            public bool loop;
            public float speed = 1f;
            public string speedParameter = "";
            public string next = "";
            public string trigger = "";
            public StateMachineBehaviour[] behaviours = new StateMachineBehaviour[0];
            public ClipEvent[] events = new ClipEvent[0];

            [NonSerialized] internal bool hashed;
            [NonSerialized] internal int hash;

            internal int Hash
            {
                get
                {
                    if (!hashed)
                    {
                        hash = Animator.StringToHash(name);
                        hashed = true;
                    }
                    return hash;
                }
            }
        }

        [SerializeField] internal AnimatorControllerParameter[] m_Parameters = new AnimatorControllerParameter[0];
        [SerializeField] internal List<State> m_States = new List<State>();

        // The clips of the states, each once.
        public virtual AnimationClip[] animationClips
        {
            get
            {
                List<AnimationClip> clips = new List<AnimationClip>();
                foreach (State state in m_States)
                {
                    if (state.clip != null && !clips.Contains(state.clip))
                    {
                        clips.Add(state.clip);
                    }
                }
                return clips.ToArray();
            }
        }
    }
}
