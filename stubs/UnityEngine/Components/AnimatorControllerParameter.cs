// Stand-in for the Unity engine: AnimatorControllerParameter and AnimatorControllerParameterType, a parameter
// an animator declares (Animator.parameters), with its type and default value.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Parameter kinds and a declared parameter's defaults; nameHash is rehashed from the name on
    /// every read, and a null name is stored as an empty string.
    /// </summary>
    public enum AnimatorControllerParameterType
    {
        Float = 1,
        Int = 3,
        Bool = 4,
        Trigger = 9
    }

    [Serializable]
    public class AnimatorControllerParameter
    {
        [SerializeField] private string m_Name = "";
        [SerializeField] private AnimatorControllerParameterType m_Type = AnimatorControllerParameterType.Float;
        [SerializeField] private float m_DefaultFloat;
        [SerializeField] private int m_DefaultInt;
        [SerializeField] private bool m_DefaultBool;

        public string name
        {
            get { return m_Name; }
            set { m_Name = value ?? ""; }
        }

        public int nameHash
        {
            get { return Animator.StringToHash(m_Name); }
        }

        public AnimatorControllerParameterType type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public float defaultFloat
        {
            get { return m_DefaultFloat; }
            set { m_DefaultFloat = value; }
        }

        public int defaultInt
        {
            get { return m_DefaultInt; }
            set { m_DefaultInt = value; }
        }

        public bool defaultBool
        {
            get { return m_DefaultBool; }
            set { m_DefaultBool = value; }
        }
    }
}
