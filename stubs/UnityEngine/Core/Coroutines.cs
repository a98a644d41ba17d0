// Stand-in for the Unity engine: coroutines. A coroutine runs to its first yield when started, then resumes
// by what it yielded: null (next frame), WaitForSeconds, WaitForEndOfFrame, a nested IEnumerator, another
// Coroutine or an AsyncOperation. It stops when its object is deactivated or destroyed.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal float m_ResumeTime;
        internal int m_YieldFrame;
        internal bool m_Done;
    }

    internal static class Coroutines
    {
        private static readonly List<Coroutine> s_Running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { m_Owner = owner, m_Routine = routine };
            coroutine.m_Stack.Push(routine);
            s_Running.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void Stop(Coroutine coroutine)
        {
            if (coroutine != null)
            {
                Finish(coroutine);
            }
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine coroutine in s_Running.ToArray())
            {
                if (coroutine.m_Owner == owner && coroutine.m_Routine == routine)
                {
                    Finish(coroutine);
                }
            }
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine coroutine in s_Running.ToArray())
            {
                if (ReferenceEquals(coroutine.m_Owner, owner))
                {
                    Finish(coroutine);
                }
            }
        }

        internal static void Clear()
        {
            s_Running.Clear();
        }

        private static void Finish(Coroutine coroutine)
        {
            coroutine.m_Done = true;
            coroutine.m_Stack.Clear();
            s_Running.Remove(coroutine);
        }

        // Resumes every coroutine whose wait is over: the frame's coroutine phase, or its end.
        internal static void Resume(bool endOfFrame)
        {
            foreach (Coroutine coroutine in s_Running.ToArray())
            {
                if (!coroutine.m_Done && IsReady(coroutine, endOfFrame))
                {
                    Step(coroutine);
                }
            }
        }

        private static bool IsReady(Coroutine coroutine, bool endOfFrame)
        {
            object wait = coroutine.m_Wait;
            if (wait is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame)
            {
                return false;
            }
            if (wait is WaitForSeconds)
            {
                return Time.time >= coroutine.m_ResumeTime;
            }
            Coroutine other = wait as Coroutine;
            if (other != null)
            {
                return other.m_Done;
            }
            AsyncOperation operation = wait as AsyncOperation;
            if (operation != null)
            {
                return operation.isDone;
            }
            return Time.frameCount > coroutine.m_YieldFrame;
        }

        private static void Step(Coroutine coroutine)
        {
            while (coroutine.m_Stack.Count > 0)
            {
                if (Object.IsNull(coroutine.m_Owner))
                {
                    Finish(coroutine);
                    return;
                }
                IEnumerator top = coroutine.m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(coroutine);
                    return;
                }
                if (coroutine.m_Done)
                {
                    return;
                }
                if (!moved)
                {
                    coroutine.m_Stack.Pop();
                    continue;
                }
                object yielded = top.Current;
                IEnumerator nested = yielded as IEnumerator;
                if (nested != null)
                {
                    coroutine.m_Stack.Push(nested);
                    continue;
                }
                coroutine.m_Wait = yielded;
                coroutine.m_YieldFrame = Time.frameCount;
                WaitForSeconds seconds = yielded as WaitForSeconds;
                if (seconds != null)
                {
                    coroutine.m_ResumeTime = Time.time + seconds.m_Seconds;
                }
                return;
            }
            Finish(coroutine);
        }
    }
}
