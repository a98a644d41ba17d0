// Stand-in for the Unity engine: Slider, a value between minValue and maxValue. Setting the value (or a
// limit that moves it) clamps it and fires onValueChanged when it changes.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private float m_Value;
        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

        public float minValue
        {
            get { return m_MinValue; }
            set
            {
                if (m_MinValue != value)
                {
                    m_MinValue = value;
                    Set(m_Value);
                }
            }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set
            {
                if (m_MaxValue != value)
                {
                    m_MaxValue = value;
                    Set(m_Value);
                }
            }
        }

        public virtual float value
        {
            get { return m_Value; }
            set { Set(value); }
        }

        public SliderEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        private void Set(float input)
        {
            // There is no whole-number rounding here, unlike Unity's Slider, which rounds when
            // wholeNumbers is set and also updates its fill and handle.
            float clamped = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_Value == clamped)
            {
                return;
            }
            m_Value = clamped;
            m_OnValueChanged.Invoke(clamped);
        }
    }
}
