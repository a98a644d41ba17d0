// Stand-in for the Unity engine: AnimatorStateInfo, what Animator.GetCurrentAnimatorStateInfo reports about
// a layer's current state.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly int m_ShortNameHash;
        private readonly float m_NormalizedTime;

        internal AnimatorStateInfo(int shortNameHash, float normalizedTime)
        {
            m_ShortNameHash = shortNameHash;
            m_NormalizedTime = normalizedTime;
        }

        // Animator.StringToHash of the state's name.
        public int shortNameHash
        {
            get { return m_ShortNameHash; }
        }

        // Time in the state in units of its length: the integer part counts completed loops.
        public float normalizedTime
        {
            get { return m_NormalizedTime; }
        }
    }
}
