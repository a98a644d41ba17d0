// Stand-in for the Unity engine: UnityEvent and UnityEvent<T0>, the listener lists of the UI's events
// (Button.onClick, Slider.onValueChanged, ...). Listeners run in the order they were added; Invoke works on a
// snapshot, so adding or removing listeners while it runs changes only the next Invoke. Runtime listeners
// are not serialized, so an instantiated copy starts with none, as in the engine. UnityEvent<T0> also keeps the
// persistent calls an asset sets (m_PersistentCalls: {"m_Target": object reference, "m_MethodName": name}),
// which Invoke runs first: the named public method of the target, or of the first component of a target
// GameObject that has one, given the argument.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent
    {
        private readonly List<UnityAction> m_Calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            m_Calls.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            m_Calls.RemoveAll(c => c == call);
        }

        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in m_Calls.ToArray())
            {
                call();
            }
        }
    }

    [Serializable]
    public class PersistentCall
    {
        [SerializeField] private Object m_Target;
        [SerializeField] private string m_MethodName;

        internal void Invoke(object argument)
        {
            GameObject gameObject = m_Target as GameObject;
            object[] targets = gameObject != null ? (object[])gameObject.GetComponents<Component>() : new object[] { m_Target };
            foreach (object target in targets)
            {
                System.Reflection.MethodInfo method = target.GetType().GetMethod(m_MethodName, new[] { argument.GetType() })
                    ?? target.GetType().GetMethod(m_MethodName);
                if (method != null)
                {
                    method.Invoke(target, new[] { argument });
                    return;
                }
            }
            Debug.LogWarning("No method " + m_MethodName + " on " + m_Target);
        }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();
        [SerializeField] private List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        public void AddListener(UnityAction<T0> call)
        {
            m_Calls.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            m_Calls.RemoveAll(c => c == call);
        }

        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }

        public void Invoke(T0 arg0)
        {
            foreach (PersistentCall call in m_PersistentCalls)
            {
                call.Invoke(arg0);
            }
            foreach (UnityAction<T0> call in m_Calls.ToArray())
            {
                call(arg0);
            }
        }
    }
}
