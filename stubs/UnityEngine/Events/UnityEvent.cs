// Stand-in for the Unity engine: UnityEvent and UnityEvent<T0>, the listener lists of the UI's events
// (Button.onClick, Slider.onValueChanged, ...). Listeners run in the order they were added; Invoke works on a
// snapshot, so adding or removing listeners while it runs changes only the next Invoke. Runtime listeners
// are not serialized, so an instantiated copy starts with none, as in the engine.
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
    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();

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
            foreach (UnityAction<T0> call in m_Calls.ToArray())
            {
                call(arg0);
            }
        }
    }
}
