// Stand-in for the Unity engine: AnimationCurve and Keyframe. The curve is evaluated linearly between its
// keys (the engine's tangents are not kept) and holds the first or last key's value outside them.
// In an asset: {"m_Keys": [{"time": 0, "value": 1}, {"time": 10, "value": 0}]} or {"m_Keys": [[0, 1], [10, 0]]}.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Keyframe
    {
        [SerializeField] private float m_Time;
        [SerializeField] private float m_Value;

        public Keyframe(float time, float value)
        {
            m_Time = time;
            m_Value = value;
        }

        public float time
        {
            get { return m_Time; }
            set { m_Time = value; }
        }

        public float value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] private Keyframe[] m_Keys = new Keyframe[0];

        public AnimationCurve()
        {
        }

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        // The keys in time order; a fresh array on each read.
        public Keyframe[] keys
        {
            get { return (Keyframe[])m_Keys.Clone(); }
            set
            {
                List<Keyframe> sorted = new List<Keyframe>(value ?? new Keyframe[0]);
                sorted.Sort((a, b) => a.time.CompareTo(b.time));
                m_Keys = sorted.ToArray();
            }
        }

        public float Evaluate(float time)
        {
            Keyframe[] keys = m_Keys;
            if (keys.Length == 0)
            {
                return 0f;
            }
            if (time <= keys[0].time)
            {
                return keys[0].value;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    Keyframe from = keys[i - 1];
                    Keyframe to = keys[i];
                    float span = to.time - from.time;
                    return span <= 0f ? to.value : Mathf.Lerp(from.value, to.value, (time - from.time) / span);
                }
            }
            return keys[keys.Length - 1].value;
        }
    }
}
