// Stand-in for the Unity engine: AsyncOperation, the handle of a background load that coroutines can wait on.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        private bool m_IsDone;

        public bool isDone
        {
            get { return m_IsDone; }
        }

        public float progress { get; internal set; }

        public bool allowSceneActivation { get; set; } = true;

        public int priority { get; set; }

        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            progress = 1f;
            m_IsDone = true;
            if (completed != null)
            {
                completed(this);
            }
        }
    }
}
