// Stand-in for DOTween (DG.Tweening): Tween, the base of a tweener and a sequence: its timing (delay,
// duration, loops, ease), its completion callback and its life. A tween plays from its creation, on the
// runner's frames, until it completes or is killed; a tween appended to a sequence is played by the sequence.
namespace DG.Tweening
{
    public abstract class Tween
    {
        // Time slack for float sums of frame steps: a tween this close to its end has reached it.
        internal const float TimeEpsilon = 0.0001f;

        internal object m_Target;
        internal float m_Delay;
        // Loops to play: 1 plays once, -1 loops forever.
        internal int m_Loops = 1;
        internal LoopType m_LoopType = LoopType.Restart;
        internal Ease m_Ease;
        internal float m_Overshoot = EaseCurves.DefaultOvershoot;
        internal TweenCallback m_OnComplete;
        // Neither complete nor killed.
        internal bool m_Active = true;
        // Played by a sequence rather than by the runner.
        internal bool m_Sequenced;

        private float m_DelayElapsed;
        // Time inside the current loop, after the delay.
        private float m_Position;
        private int m_CompletedLoops;

        internal Tween(Ease ease)
        {
            m_Ease = ease;
            TweenRunner.Add(this);
        }

        // The length of one loop, without the delay.
        internal abstract float Duration { get; }

        // Sets everything to where it is at this time of one loop (0 to Duration).
        internal abstract void GoTo(float time);

        // Puts everything back to where it was at the loop's start, for the next loop.
        internal abstract void Rewind();

        // The time the tween takes in a sequence: its delay and its loops (an endless one counts once).
        internal float FullDuration
        {
            get { return m_Delay + Duration * (m_Loops < 1 ? 1 : m_Loops); }
        }

        internal bool TargetDestroyed
        {
            get
            {
                UnityEngine.Object unityObject = m_Target as UnityEngine.Object;
                return !ReferenceEquals(unityObject, null) && unityObject == null;
            }
        }

        // Plays the tween on by a frame's time, as the runner does each frame.
        internal void Advance(float deltaTime)
        {
            if (!m_Active)
            {
                return;
            }
            if (TargetDestroyed)
            {
                Kill();
                return;
            }
            if (m_DelayElapsed < m_Delay)
            {
                m_DelayElapsed += deltaTime;
                if (m_DelayElapsed < m_Delay)
                {
                    return;
                }
                deltaTime = m_DelayElapsed - m_Delay;
                m_DelayElapsed = m_Delay;
            }
            m_Position += deltaTime;
            float duration = Duration;
            while (m_Active)
            {
                if (m_Position < duration - TimeEpsilon)
                {
                    GoTo(m_Position);
                    return;
                }
                GoTo(duration);
                m_CompletedLoops++;
                if (m_Loops >= 0 && m_CompletedLoops >= m_Loops)
                {
                    Finish();
                    return;
                }
                m_Position = duration > TimeEpsilon ? m_Position - duration : 0f;
                Rewind();
                if (duration <= TimeEpsilon)
                {
                    // A loop of no length plays once a frame.
                    return;
                }
            }
        }

        // Plays the tween as part of a sequence, at this time from its place in the sequence. Returns true once
        // it has played to its end (every loop).
        internal bool PlayNested(float time)
        {
            if (time < m_Delay)
            {
                return false;
            }
            time -= m_Delay;
            float duration = Duration;
            int loops = m_Loops < 1 ? 1 : m_Loops;
            bool done = time >= duration * loops - TimeEpsilon;
            int loop = done ? loops - 1 : (duration > TimeEpsilon ? (int)(time / duration) : 0);
            while (m_CompletedLoops < loop)
            {
                GoTo(duration);
                Rewind();
                m_CompletedLoops++;
            }
            GoTo(done ? duration : time - loop * duration);
            if (done)
            {
                Fire(m_OnComplete);
            }
            return done;
        }

        // Puts a nested tween back to its start, when its sequence starts a new loop.
        internal void RewindNested()
        {
            m_CompletedLoops = 0;
            Rewind();
        }

        // Jumps to the end values and completes: the callback runs. Returns false if it was not playing.
        internal bool Complete()
        {
            if (!m_Active)
            {
                return false;
            }
            m_DelayElapsed = m_Delay;
            GoTo(Duration);
            Finish();
            return true;
        }

        // Stops where it is; the callback does not run.
        internal virtual void Kill()
        {
            m_Active = false;
        }

        private void Finish()
        {
            Kill();
            Fire(m_OnComplete);
        }

        internal static void Fire(TweenCallback callback)
        {
            if (callback != null)
            {
                callback();
            }
        }
    }
}
