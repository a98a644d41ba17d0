// Stand-in for DOTween (DG.Tweening): TweenRunner, the hidden script that plays every tween. It is made with
// the first tween, kept across scene loads, and each frame moves the tweens on by the frame's scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal sealed class TweenRunner : MonoBehaviour
    {
        private static readonly List<Tween> s_Tweens = new List<Tween>();
        private static TweenRunner s_Instance;

        internal static void Add(Tween tween)
        {
            if (s_Instance == null)
            {
                // A runner destroyed with the rest of the game (a fresh start) takes its tweens along.
                s_Tweens.Clear();
                GameObject host = new GameObject("[DOTween]");
                s_Instance = host.AddComponent<TweenRunner>();
                DontDestroyOnLoad(host);
            }
            s_Tweens.Add(tween);
        }

        // The tweens the runner plays (not those inside a sequence) whose target is this object.
        internal static List<Tween> Playing(object target)
        {
            List<Tween> found = new List<Tween>();
            foreach (Tween tween in s_Tweens)
            {
                if (tween.m_Active && !tween.m_Sequenced && ReferenceEquals(tween.m_Target, target))
                {
                    found.Add(tween);
                }
            }
            return found;
        }

        private void Update()
        {
            float deltaTime = Time.deltaTime;
            foreach (Tween tween in s_Tweens.ToArray())
            {
                if (!tween.m_Active || tween.m_Sequenced)
                {
                    continue;
                }
                try
                {
                    tween.Advance(deltaTime);
                }
                catch (Exception e)
                {
                    // One failing tween (or callback) is dropped; the others play on.
                    tween.Kill();
                    Debug.LogException(e);
                }
            }
            s_Tweens.RemoveAll(tween => !tween.m_Active || tween.m_Sequenced);
        }

        // The engine was torn down (a fresh engine in tests): the tweens go with their runner.
        private void OnDestroy()
        {
            if (s_Instance != this)
            {
                return;
            }
            foreach (Tween tween in s_Tweens)
            {
                tween.Kill();
            }
            s_Tweens.Clear();
            s_Instance = null;
        }
    }
}
