// Stand-in for the Unity engine: Animator and AnimatorCullingMode. Nothing is posed or blended. The animator
// keeps its parameters by name hash, its speed and controller, and plays the states of its controller's base
// layer (see RuntimeAnimatorController): Play switches the state at once and CrossFade over its fade, time runs
// through a state for its clip's length (the override controller's clip where one replaces it), and it calls
// the state's StateMachineBehaviours and clip events. The behaviours are copied once per animator, as the
// engine does. Clip events call the named method on every script of the animator's object, with the string
// parameter when the method takes one. An animator whose controller declares no states takes any state hash it
// is told to play.
//
// Every active animator advances once a frame by Time.deltaTime, as the engine does after Update, when the
// player loop calls Animator.UpdateAll; Animator.Update(deltaTime) advances one at once.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Experimental.Director;
using ClipEvent = UnityEngine.RuntimeAnimatorController.ClipEvent;
using State = UnityEngine.RuntimeAnimatorController.State;

namespace UnityEngine
{
    public enum AnimatorCullingMode
    {
        AlwaysAnimate = 0,
        CullUpdateTransforms = 1,
        CullCompletely = 2
    }

    public class Animator : Behaviour
    {
        private static readonly uint[] s_CrcTable = BuildCrcTable();
        private static readonly List<Animator> s_Animators = new List<Animator>();
        private static readonly List<State> s_NoStates = new List<State>();

        [SerializeField] private RuntimeAnimatorController m_Controller;
        [SerializeField] private float m_Speed = 1f;
        [SerializeField] private AnimatorCullingMode m_CullingMode = AnimatorCullingMode.AlwaysAnimate;

        private readonly Dictionary<int, float> m_Floats = new Dictionary<int, float>();
        private readonly Dictionary<int, int> m_Ints = new Dictionary<int, int>();
        private readonly Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();
        // This animator's copies of the states' behaviours.
        private readonly Dictionary<State, StateMachineBehaviour[]> m_Instances = new Dictionary<State, StateMachineBehaviour[]>();
        private State m_Current;
        // Seconds into the current state (scaled by the speeds), and where its clip events were last fired.
        private float m_Time;
        private float m_EventCursor;
        private bool m_EventCursorInclusive;
        // The state a cross-fade leaves, its time and the seconds of the fade still to run; and the fade (a share
        // of its length) that the state entered next starts with.
        private State m_Fading;
        private float m_FadingTime;
        private float m_FadeLeft;
        private float m_NextFade;
        private bool m_Initialized;

        public Animator()
        {
            s_Animators.Add(this);
        }

        // The engine's hash of a state or parameter name (CRC-32 of its UTF-8 bytes).
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc = s_CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            return unchecked((int)(crc ^ 0xFFFFFFFFu));
        }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; }
        }

        public float speed
        {
            get { return m_Speed; }
            set { m_Speed = value; }
        }

        public AnimatorCullingMode cullingMode
        {
            get { return m_CullingMode; }
            set { m_CullingMode = value; }
        }

        // The declared parameters, a fresh array on each call as the engine gives.
        public AnimatorControllerParameter[] parameters
        {
            get { return Source() == null ? new AnimatorControllerParameter[0] : (AnimatorControllerParameter[])Source().m_Parameters.Clone(); }
        }

        public void SetFloat(string name, float value)
        {
            SetFloat(StringToHash(name), value);
        }

        public void SetFloat(int id, float value)
        {
            m_Floats[id] = value;
        }

        public float GetFloat(string name)
        {
            return GetFloat(StringToHash(name));
        }

        public float GetFloat(int id)
        {
            float value;
            if (m_Floats.TryGetValue(id, out value))
            {
                return value;
            }
            AnimatorControllerParameter declared = Declared(id);
            return declared != null ? declared.defaultFloat : 0f;
        }

        public void SetInteger(string name, int value)
        {
            SetInteger(StringToHash(name), value);
        }

        public void SetInteger(int id, int value)
        {
            m_Ints[id] = value;
        }

        public int GetInteger(string name)
        {
            return GetInteger(StringToHash(name));
        }

        public int GetInteger(int id)
        {
            int value;
            if (m_Ints.TryGetValue(id, out value))
            {
                return value;
            }
            AnimatorControllerParameter declared = Declared(id);
            return declared != null ? declared.defaultInt : 0;
        }

        public void SetBool(string name, bool value)
        {
            SetBool(StringToHash(name), value);
        }

        public void SetBool(int id, bool value)
        {
            m_Bools[id] = value;
        }

        public bool GetBool(string name)
        {
            return GetBool(StringToHash(name));
        }

        public bool GetBool(int id)
        {
            bool value;
            if (m_Bools.TryGetValue(id, out value))
            {
                return value;
            }
            AnimatorControllerParameter declared = Declared(id);
            return declared != null && declared.defaultBool;
        }

        // A trigger stays set until a state's transition uses it, on the animator's next update.
        public void SetTrigger(string name)
        {
            SetTrigger(StringToHash(name));
        }

        public void SetTrigger(int id)
        {
            m_Bools[id] = true;
        }

        public void ResetTrigger(string name)
        {
            ResetTrigger(StringToHash(name));
        }

        public void ResetTrigger(int id)
        {
            m_Bools[id] = false;
        }

        // Only the base layer (0, or -1 for "any") holds states here; other layers report no state.
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (layerIndex > 0)
            {
                return new AnimatorStateInfo(0, 0f);
            }
            if (m_Current == null)
            {
                // Before its first update the animator stands at the start of its default state.
                return !m_Initialized && States.Count > 0 ? new AnimatorStateInfo(States[0].Hash, 0f) : new AnimatorStateInfo(0, 0f);
            }
            return CurrentInfo();
        }

        // Plays the state from its start; a state that is already playing goes on.
        public void Play(int stateNameHash, int layer)
        {
            Play(stateNameHash, layer, float.NegativeInfinity);
        }

        // Plays the state from the normalized time; for the state already playing, only its time is set.
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            if (layer > 0)
            {
                return;
            }
            bool keepTime = float.IsNegativeInfinity(normalizedTime);
            if (m_Current == null && !m_Initialized && States.Count > 0 && States[0].Hash == stateNameHash)
            {
                m_Initialized = true;
                Enter(States[0], keepTime ? 0f : normalizedTime);
                return;
            }
            if (m_Current != null && m_Current.Hash == stateNameHash)
            {
                if (!keepTime)
                {
                    m_Time = normalizedTime * Length(m_Current);
                    m_EventCursor = normalizedTime;
                    m_EventCursorInclusive = true;
                }
                return;
            }
            if (stateNameHash == 0)
            {
                return;
            }
            State target = FindState(stateNameHash);
            if (target == null)
            {
                if (States.Count > 0)
                {
                    Debug.LogWarning("Animator.GotoState: State could not be found (hash " + stateNameHash + ") on '" + name + "'");
                    return;
                }
                target = new State { hashed = true, hash = stateNameHash, loop = true };
            }
            m_Initialized = true;
            Enter(target, keepTime ? 0f : normalizedTime);
        }

        // Nothing is blended, but the state left plays on through the fade (a share of the new state's length)
        // and is left when it has run, as the engine's transition does.
        public void CrossFade(int stateNameHash, float transitionDuration)
        {
            m_NextFade = transitionDuration;
            Play(stateNameHash, -1);
            m_NextFade = 0f;
        }

        // Advances the animator by the given seconds at once (0 applies what was set, such as a new controller).
        public void Update(float deltaTime)
        {
            Advance(deltaTime);
        }

        // The engine's animation step of a frame: advances every active and enabled animator.
        internal static void UpdateAll(float deltaTime)
        {
            s_Animators.RemoveAll(IsNull);
            foreach (Animator animator in s_Animators.ToArray())
            {
                if (!IsNull(animator) && animator.isActiveAndEnabled)
                {
                    animator.Advance(deltaTime);
                }
            }
        }

        private void Advance(float deltaTime)
        {
            if (!m_Initialized)
            {
                m_Initialized = true;
                if (m_Current == null && States.Count > 0)
                {
                    Enter(States[0], 0f);
                }
            }
            if (TakeTriggeredState())
            {
                return;
            }
            State fading = m_Fading;
            if (fading != null)
            {
                m_FadingTime += deltaTime * m_Speed * StateSpeed(fading);
                m_FadeLeft -= deltaTime * m_Speed;
                AnimatorStateInfo fadingInfo = new AnimatorStateInfo(fading.Hash, m_FadingTime / Length(fading));
                foreach (StateMachineBehaviour behaviour in Instances(fading))
                {
                    Call(() => behaviour.OnStateUpdate(this, fadingInfo, 0, default(AnimatorControllerPlayable)));
                }
                if (m_Fading == fading && m_FadeLeft <= 0f)
                {
                    EndFade();
                }
            }
            State state = m_Current;
            if (state == null)
            {
                return;
            }
            float length = Length(state);
            m_Time += deltaTime * m_Speed * StateSpeed(state);
            float after = m_Time / length;
            FireClipEvents(state, after);
            if (m_Current != state)
            {
                return;
            }
            AnimatorStateInfo info = CurrentInfo();
            foreach (StateMachineBehaviour behaviour in Instances(state))
            {
                Call(() => behaviour.OnStateUpdate(this, info, 0, default(AnimatorControllerPlayable)));
            }
            if (m_Current == state && !state.loop && after >= 1f && !string.IsNullOrEmpty(state.next))
            {
                State next = FindState(StringToHash(state.next));
                if (next == null)
                {
                    Debug.LogWarning("Animator: state '" + state.name + "' moves on to '" + state.next + "', which '" + name + "' does not declare");
                    state.next = "";
                    return;
                }
                Enter(next, 0f);
            }
        }

        // A state entered by a trigger takes it, from any state.
        private bool TakeTriggeredState()
        {
            foreach (State state in States)
            {
                bool set;
                if (!string.IsNullOrEmpty(state.trigger) && m_Bools.TryGetValue(StringToHash(state.trigger), out set) && set)
                {
                    m_Bools[StringToHash(state.trigger)] = false;
                    Enter(state, 0f);
                    return true;
                }
            }
            return false;
        }

        private void Enter(State target, float normalizedTime)
        {
            EndFade();
            State previous = m_Current;
            if (previous != null && m_NextFade > 0f)
            {
                m_Fading = previous;
                m_FadingTime = m_Time;
                m_FadeLeft = m_NextFade * Length(target);
            }
            else if (previous != null)
            {
                Leave(previous, CurrentInfo());
            }
            m_Current = target;
            m_Time = normalizedTime * Length(target);
            m_EventCursor = normalizedTime;
            m_EventCursorInclusive = true;
            AnimatorStateInfo info = CurrentInfo();
            foreach (StateMachineBehaviour behaviour in Instances(target))
            {
                Call(() => behaviour.OnStateEnter(this, info, 0, default(AnimatorControllerPlayable)));
            }
        }

        // A cross-fade still running ends at once: the state it leaves is left.
        private void EndFade()
        {
            State fading = m_Fading;
            if (fading != null)
            {
                m_Fading = null;
                Leave(fading, new AnimatorStateInfo(fading.Hash, m_FadingTime / Length(fading)));
            }
        }

        private void Leave(State state, AnimatorStateInfo info)
        {
            foreach (StateMachineBehaviour behaviour in Instances(state))
            {
                Call(() => behaviour.OnStateExit(this, info, 0, default(AnimatorControllerPlayable)));
            }
        }

        private AnimatorStateInfo CurrentInfo()
        {
            return new AnimatorStateInfo(m_Current.Hash, m_Time / Length(m_Current));
        }

        private State FindState(int hash)
        {
            foreach (State state in States)
            {
                if (state.Hash == hash)
                {
                    return state;
                }
            }
            return null;
        }

        private AnimatorControllerParameter Declared(int id)
        {
            if (Source() != null)
            {
                foreach (AnimatorControllerParameter parameter in Source().m_Parameters)
                {
                    if (parameter != null && parameter.nameHash == id)
                    {
                        return parameter;
                    }
                }
            }
            return null;
        }

        // The controller whose states play: the one an override controller overrides.
        private RuntimeAnimatorController Source()
        {
            RuntimeAnimatorController controller = m_Controller;
            while (controller is AnimatorOverrideController)
            {
                controller = ((AnimatorOverrideController)controller).runtimeAnimatorController;
            }
            return controller;
        }

        private List<State> States
        {
            get { return Source() != null ? Source().m_States : s_NoStates; }
        }

        // A state plays for its clip's length, the override controller's clip where one replaces it.
        private float Length(State state)
        {
            AnimatorOverrideController overrides = m_Controller as AnimatorOverrideController;
            AnimationClip clip = overrides != null && state.clip != null && overrides[state.clip] != null ? overrides[state.clip] : state.clip;
            return Mathf.Max(clip != null ? clip.length : 1f, 0.0001f);
        }

        private float StateSpeed(State state)
        {
            return string.IsNullOrEmpty(state.speedParameter) ? state.speed : state.speed * GetFloat(state.speedParameter);
        }

        // Each animator works on its own copies of the state's behaviours.
        private StateMachineBehaviour[] Instances(State state)
        {
            StateMachineBehaviour[] instances;
            if (!m_Instances.TryGetValue(state, out instances))
            {
                List<StateMachineBehaviour> copies = new List<StateMachineBehaviour>();
                foreach (StateMachineBehaviour behaviour in state.behaviours ?? new StateMachineBehaviour[0])
                {
                    if (behaviour != null)
                    {
                        copies.Add(Instantiate(behaviour));
                    }
                }
                instances = copies.ToArray();
                m_Instances[state] = instances;
            }
            return instances;
        }

        // Fires the clip events the state's time passed since the last step, once per loop for a looping state.
        private void FireClipEvents(State state, float to)
        {
            float from = m_EventCursor;
            bool inclusive = m_EventCursorInclusive;
            if (to < from || (to == from && !inclusive))
            {
                return;
            }
            m_EventCursor = to;
            m_EventCursorInclusive = false;
            if (state.events == null || state.events.Length == 0)
            {
                return;
            }
            int firstCycle = state.loop ? Mathf.FloorToInt(from) : 0;
            int lastCycle = state.loop ? Mathf.FloorToInt(to) : 0;
            lastCycle = Math.Min(lastCycle, firstCycle + 100);
            for (int cycle = firstCycle; cycle <= lastCycle; cycle++)
            {
                foreach (ClipEvent clipEvent in state.events)
                {
                    float at = cycle + Mathf.Clamp01(clipEvent.time);
                    if ((at > from || (inclusive && at == from)) && at <= to)
                    {
                        SendClipEvent(clipEvent);
                        if (m_Current != state)
                        {
                            return;
                        }
                    }
                }
            }
        }

        private void SendClipEvent(ClipEvent clipEvent)
        {
            bool received = false;
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
            {
                MethodInfo method = FindEventMethod(script.GetType(), clipEvent.function);
                if (method == null)
                {
                    continue;
                }
                received = true;
                object[] args = method.GetParameters().Length == 0 ? null : new object[] { clipEvent.stringParameter ?? "" };
                Call(() => method.Invoke(script, args));
            }
            if (!received)
            {
                Debug.LogError("AnimationEvent '" + clipEvent.function + "' on '" + name + "' has no receiver!");
            }
        }

        private static MethodInfo FindEventMethod(Type type, string function)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (method.Name == function && !method.IsGenericMethodDefinition
                        && (parameters.Length == 0 || (parameters.Length == 1 && parameters[0].ParameterType == typeof(string))))
                    {
                        return method;
                    }
                }
            }
            return null;
        }

        private static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        private static uint[] BuildCrcTable()
        {
            uint[] table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                }
                table[i] = c;
            }
            return table;
        }
    }
}
