/*
 * Runs a node graph cloned from a ReactAsset inside a coroutine that executes the local root once
 * per frame until stopped, with pause, single-step and restart controls and a table of jump points
 * keyed by name. RequireComponent lets graph code fetch or add exposed components, optionally on a
 * global singleton object that can get its own Reactor. Sound plays named clips from the asset's
 * sound banks on a fixed pool of AudioSources and returns each source once its clip length has
 * passed.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ElroRia.RiftWorlds.Assets.Tools.React.Scripts.Interfaces;
using React.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

namespace React
{
    public class ReactConfiguration : MonoBehaviour
    {
        void Start()
        {
        }
    }

    public class Reactor : MonoBehaviour, IResumable
    {
        Coroutine runCoroutine;

        [SerializeField]
        private ReactAsset reactAsset;
        /// <summary>
        /// Assigning a different asset reloads the graph immediately, while assigning the same
        /// asset does nothing; ResetGraph forces a reload.
        /// </summary>
        public ReactAsset ReactAsset
        {
            get { return reactAsset; }
            set
            {
                if (value != this.reactAsset)
                {
                    this.reactAsset = value;
                    this.LoadGraph();
                }
            }
        }

        [NonSerialized]
        public Root Root;

        public float TickDuration = 0.1f;

        public ReactStack Stack = new ReactStack();
        Queue<BaseNode> activeNodes = new Queue<BaseNode>();

        /// <summary>
        /// Keyed by jump point name, so adding a second jump point with the same name replaces the
        /// first.
        /// </summary>
        Dictionary<string, JumpPoint> jumpPoints = new Dictionary<string, JumpPoint>();

        public bool FastForward { get; set; }

        public bool IsPaused { get; set; }

        public bool IsStopped { get; private set; }

        public bool Step { get; set; }

        public bool RefreshView { get; set; }

        public float DeltaTime { get; private set; }

        public Root LocalRoot { get; protected set; }

        public ReactEvent LastEvent { get; set; }


        [ContextMenu("Restart")]
        public void Restart()
        {
            if (this.runCoroutine != null)
            {
                IsStopped = false;
                IsPaused = false;
                StopCoroutine(this.runCoroutine);
                this.runCoroutine = null;
                this.Start();
            }
        }

        public void Stop()
        {
            IsStopped = true;
        }

        public void Pause()
        {
            IsPaused = true;
        }

        public void Resume()
        {
            IsPaused = false;
        }

        public void AddJumpPoint(JumpPoint jmp)
        {
            this.jumpPoints[jmp.name] = jmp;
        }

        /// <summary>
        /// An unknown name logs an error, pauses the reactor and returns null, so callers must
        /// handle null.
        /// </summary>
        public JumpPoint GetJumpPoint(string name)
        {
            if (!jumpPoints.ContainsKey(name))
            {
                Debug.LogError("Invalid jump point: " + name);
                IsPaused = true;
                return null;
            }

            return jumpPoints[name];
        }

        public TComponentType RequireComponent<TComponentType>()
            where TComponentType : Component
        {
            // Only the first ReactExpose attribute, searched with inheritance, is read. Its
            // singleton flag decides whether the component lives on this object or on a global
            // object named after the type's full name, which is found or created on demand.
            ReactExposeAttribute[] attributes = typeof(TComponentType).GetCustomAttributes(typeof(ReactExposeAttribute), true) as ReactExposeAttribute[];
            bool createSingleton = attributes.Length > 0 && attributes[0].singleton;

            GameObject node = gameObject;

            if (createSingleton)
            {
                string typeName = typeof(TComponentType).FullName;

                node = GameObject.Find(typeName);
                if (node == null)
                {
                    node = new GameObject(typeName);
                }
            }

            TComponentType result = null;
            // Matching on the exact runtime type skips the subclasses that GetComponents also
            // returns, so asking for a base type never returns a derived instance.
            foreach (TComponentType existing in node.GetComponents<TComponentType>())
            {
                if (existing.GetType() == typeof(TComponentType))
                {
                    result = existing;
                    break;
                }
            }

            if (result == null)
            {
                result = node.AddComponent<TComponentType>();

                // Only a newly added component gets a companion Reactor, loaded from the
                // attribute's asset path with TickDuration zero. Setting ReactAsset here triggers
                // LoadGraph through the property setter.
                if (attributes.Length > 0 && !String.IsNullOrEmpty(attributes[0].ReactAssetPath))
                {
                    Reactor reactor = node.AddComponent<Reactor>();
                    reactor.ReactAsset = ResourceManager.Get<ReactAsset>(attributes[0].ReactAssetPath);
                    reactor.TickDuration = 0;
                }
            }

            return result;
        }

        public void ResetGraph()
        {
            this.LoadGraph();
        }

        protected virtual void LoadGraph()
        {
            if (this.ReactAsset != null)
            {
                // Root and LocalRoot both point to the same clone of the asset. Each node of the
                // clone then receives OnEnable, which OnDisable below mirrors.
                this.Root = this.LocalRoot = this.ReactAsset.Clone();
                this.Root.LocalReactor = this;

                foreach (BaseNode node in this.Root.AllDescendants())
                {
                    node.OnEnable();
                }
            }
        }

        void OnDisable()
        {
            if (this.Root != null)
            {

                foreach (BaseNode node in this.Root.AllDescendants())
                {
                    node.OnDisable();
                }
            }
        }

        public void Start()
        {
            if (this.runCoroutine == null)
            {
                // The graph is loaded here if neither the property setter nor ResetGraph has
                // already loaded it.
                if (this.Root == null || LocalRoot == null)
                {
                    LoadGraph();
                }

                activeNodes.Clear();
                activeNodes.Enqueue(LocalRoot);

                // An inactive object cannot start coroutines, so runCoroutine stays null in that
                // case and a later Start call can try again.
                if (this.gameObject.activeInHierarchy)
                {
                    this.runCoroutine = StartCoroutine(this.RunReactor());
                }
            }
            else
            {
                Debug.LogWarning("[Reactor] Could not start! Already running!");
            }
        }

        IEnumerator RunReactor()
        {

            // Stagger reactors so that all the animations don't update at the same time.
            float stagger = UnityEngine.Random.Range(0, 0.15f);
            yield return new WaitForSeconds(stagger);

            LocalRoot.Reset();
            while (!IsStopped)
            {

                float startTick = Time.time;

                // Step works only in the editor. It pauses the reactor, waits one frame and
                // executes exactly one tick; the paused branch below then idles each frame until
                // Resume or another Step.
                if (UnityEngine.Application.isEditor && Step)
                {
                    Step = false;
                    IsPaused = true;
                    yield return null;
                    LocalRoot.Execute();
                }

                if (IsPaused)
                {
                    yield return null;
                    continue;
                }

                // Runs one Execute per frame. DeltaTime then holds the time from the start of this
                // iteration to the next frame.
                LocalRoot.Execute();

                RefreshView = true;
                yield return null;
                DeltaTime = Time.time - startTick;

            }
        }
    }

    [ReactExpose]
    public class Sound : MonoBehaviour
    {
        public SoundBank soundBank;
        private Reactor reactor;

        // The number of simultaneous sounds that can play.
        public int channelCount = 2;

        private Stack<FreeAudioSource> freeAudioSources = new Stack<FreeAudioSource>();
        private PriorityQueue<FreeAudioSource> usedAudioSources = new PriorityQueue<FreeAudioSource>(); // Sorted by soonest to free.

        void Awake()
        {
            this.reactor = GetComponent<Reactor>();
            // Defaults to the first sound bank of the Reactor's asset, which requires a Reactor
            // with an assigned asset on the same object.
            if (this.reactor.ReactAsset.soundBanks.Length > 0)
            {
                this.soundBank = this.reactor.ReactAsset.soundBanks[0];
            }
        }

        /// <summary>
        /// Bank names are compared with ==. If no bank matches, KeyNotFoundException is thrown and
        /// the current bank stays unchanged.
        /// </summary>
        public void EnableSoundBank([VarLookUp(VarLookupType.SoundBank)] string name)
        {
            ReactAsset behaviourTree = this.reactor.ReactAsset;

            for (int i = 0; i < behaviourTree.soundBanks.Length; ++i)
            {
                var current = behaviourTree.soundBanks[i];

                if (current.name == name)
                {
                    this.soundBank = current;
                    return;
                }
            }

            throw new KeyNotFoundException("Could not find sound bank: " + name);
        }

        public void Play([VarLookUp(VarLookupType.NamedSound)] string name)
        {
            // When all channelCount sources are busy, the request is dropped silently. For
            // example, with the default 2 channels, a third overlapping Play does nothing until
            // Update frees a source.
            if (freeAudioSources.Count > 0)
            {
                FreeAudioSource free = freeAudioSources.Pop();
                free.source.clip = this.soundBank[name].clip;
                free.source.Play();
                // The source counts as busy until its clip length has passed; for example, started
                // at 10 s with a 1.5 s clip, it is freed at 11.5 s.
                free.freeAtTime = Time.time + free.source.clip.length;
                usedAudioSources.Push(free);
            }
        }

        void Update()
        {
            // The queue yields the soonest freeAtTime first, so the loop stops at the first source
            // that is still playing.
            while (!usedAudioSources.Empty && usedAudioSources.First.freeAtTime <= Time.time)
            {
                freeAudioSources.Push(usedAudioSources.Pop());
            }
        }

        void Start()
        {
            // Channels are created in Start, so any Play call made before Start has run finds no
            // free source and is ignored.
            for (int i = 0; i < this.channelCount; i++)
            {
                freeAudioSources.Push(new FreeAudioSource
                {
                    source = gameObject.AddComponent<AudioSource>()
                });
            }
        }
    }

    public class FreeAudioSource : IComparable<FreeAudioSource>
    {
        public AudioSource source;
        public float freeAtTime;

        /// <summary>
        /// Orders sources by freeAtTime, earlier first, which gives usedAudioSources its
        /// soonest-to-free order.
        /// </summary>
        public int CompareTo(FreeAudioSource other)
        {
            return this.freeAtTime.CompareTo(other.freeAtTime);
        }
    }

    [CreateAssetMenu]
    public class SoundBank : ScriptableObject
    {
        public NamedSound[] sounds;

        private Dictionary<string, NamedSound> _sounds = new Dictionary<string, NamedSound>();

        void OnEnable()
        {
            // The lookup is rebuilt each time the asset is enabled. Duplicate names keep the last
            // entry, and the indexer throws KeyNotFoundException for unknown names.
            _sounds.Clear();

            foreach (var sound in this.sounds)
            {
                _sounds[sound.name] = sound;
            }
        }

        public NamedSound this[string name]
        {
            get { return this._sounds[name]; }
        }
    }

    [Serializable]
    public class NamedSound
    {
        public string name;
        public AudioClip clip;
    }
}
