// Stand-in for the Unity engine: ParticleSystem (with its ShapeModule), ParticleSystemScalingMode and
// ParticleSystemShapeType. No particle is simulated or drawn; the system keeps its settings and its play
// state on a clock of game time scaled by playbackSpeed: it emits for `duration` seconds (for ever when it
// loops) and its last particles live `startLifetime` seconds more, which is when IsAlive turns false.
// A system set to play on awake counts as playing from the first time it is asked, since the player loop
// sends engine components no OnEnable.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemScalingMode
    {
        Hierarchy = 0,
        Local = 1,
        Shape = 2
    }

    public enum ParticleSystemShapeType
    {
        Sphere = 0,
        SphereShell = 1,
        Hemisphere = 2,
        HemisphereShell = 3,
        Cone = 4,
        Box = 5,
        Mesh = 6,
        ConeShell = 7,
        ConeVolume = 8,
        ConeVolumeShell = 9,
        Circle = 10,
        CircleEdge = 11,
        SingleSidedEdge = 12,
        MeshRenderer = 13,
        SkinnedMeshRenderer = 14
    }

    public sealed class ParticleSystem : Component
    {
        // A view of the system's shape settings: setting a property through a copy writes to the system.
        public struct ShapeModule
        {
            private readonly ParticleSystem m_System;

            internal ShapeModule(ParticleSystem system)
            {
                m_System = system;
            }

            public ParticleSystemShapeType shapeType
            {
                get { return m_System.m_ShapeType; }
                set { m_System.m_ShapeType = value; }
            }

            public SkinnedMeshRenderer skinnedMeshRenderer
            {
                get { return m_System.m_ShapeSkinnedMeshRenderer; }
                set { m_System.m_ShapeSkinnedMeshRenderer = value; }
            }
        }

        [SerializeField] private float m_Duration = 5f;
        [SerializeField] private bool m_Loop = true;
        [SerializeField] private bool m_PlayOnAwake = true;
        [SerializeField] private float m_StartLifetime = 5f;
        [SerializeField] private float m_PlaybackSpeed = 1f;
        [SerializeField] private ParticleSystemScalingMode m_ScalingMode = ParticleSystemScalingMode.Local;
        [SerializeField] private ParticleSystemShapeType m_ShapeType = ParticleSystemShapeType.Cone;
        [SerializeField] private SkinnedMeshRenderer m_ShapeSkinnedMeshRenderer;

        // The system's clock, in its own (playbackSpeed-scaled) seconds, and the game time it was last read at.
        private float m_Clock;
        private float m_ClockReadAt;
        private bool m_Touched;
        private bool m_Playing;
        private float m_EmitEnd = float.NegativeInfinity;
        private float m_ParticlesEnd = float.NegativeInfinity;

        public float duration
        {
            get { return m_Duration; }
        }

        public bool loop
        {
            get { return m_Loop; }
            set
            {
                Tick();
                m_Loop = value;
                if (m_Playing)
                {
                    m_EmitEnd = value ? float.PositiveInfinity : m_Clock + m_Duration;
                    m_ParticlesEnd = m_EmitEnd + m_StartLifetime;
                }
            }
        }

        public bool playOnAwake
        {
            get { return m_PlayOnAwake; }
            set { m_PlayOnAwake = value; }
        }

        public float playbackSpeed
        {
            get { return m_PlaybackSpeed; }
            set
            {
                Tick();
                m_PlaybackSpeed = value;
            }
        }

        public ParticleSystemScalingMode scalingMode
        {
            get { return m_ScalingMode; }
            set { m_ScalingMode = value; }
        }

        public ShapeModule shape
        {
            get { return new ShapeModule(this); }
        }

        // True from Play until the system stops or its last particle dies.
        public bool isPlaying
        {
            get
            {
                Tick();
                return m_Playing && m_Clock < m_ParticlesEnd;
            }
        }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.PlaySelf();
            }
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.StopSelf();
            }
        }

        // Removes the particles alive now; a system still emitting goes on emitting.
        public void Clear(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.ClearSelf();
            }
        }

        // Whether the system (and with children, any child system) is emitting or still has particles.
        public bool IsAlive(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.Tick();
                if (system.m_Clock < system.m_ParticlesEnd)
                {
                    return true;
                }
            }
            return false;
        }

        private IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }

        private void PlaySelf()
        {
            Tick();
            if (m_Playing && m_Clock < m_ParticlesEnd)
            {
                return;
            }
            m_Playing = true;
            m_EmitEnd = m_Loop ? float.PositiveInfinity : m_Clock + m_Duration;
            m_ParticlesEnd = m_EmitEnd + m_StartLifetime;
        }

        private void StopSelf()
        {
            Tick();
            m_Playing = false;
            if (m_EmitEnd > m_Clock)
            {
                m_EmitEnd = m_Clock;
                m_ParticlesEnd = m_Clock + m_StartLifetime;
            }
        }

        private void ClearSelf()
        {
            Tick();
            m_ParticlesEnd = m_EmitEnd > m_Clock ? m_EmitEnd + m_StartLifetime : m_Clock;
        }

        // Brings the clock up to the game's time; the first touch starts a play-on-awake system.
        private void Tick()
        {
            float now = Time.time;
            if (!m_Touched)
            {
                m_Touched = true;
                m_ClockReadAt = now;
                if (m_PlayOnAwake)
                {
                    m_Playing = true;
                    m_EmitEnd = m_Loop ? float.PositiveInfinity : m_Duration;
                    m_ParticlesEnd = m_EmitEnd + m_StartLifetime;
                }
                return;
            }
            if (now > m_ClockReadAt)
            {
                m_Clock += (now - m_ClockReadAt) * m_PlaybackSpeed;
            }
            m_ClockReadAt = now;
        }
    }
}
