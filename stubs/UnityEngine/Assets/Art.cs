// Stand-in for the Unity engine: the art assets. Nothing is drawn or played here, so each is a blank
// placeholder that keeps the values the game sets and reads.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; set; } = 1;

        public int height { get; set; } = 1;
    }

    public class Texture2D : Texture
    {
        public Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class Sprite : Object
    {
        [SerializeField] private Texture2D m_Texture;

        public Texture2D texture
        {
            get { return m_Texture; }
        }

        /// <summary>
        /// Always the unit rectangle at the origin, unlike Unity, where a sprite's rect is its area
        /// in pixels within its texture.
        /// </summary>
        public Rect rect
        {
            get { return new Rect(0f, 0f, 1f, 1f); }
        }
    }

    public class Material : Object
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private List<string> m_FloatNames = new List<string>();
        [SerializeField] private List<float> m_FloatValues = new List<float>();
        private readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

        public Material(Material source)
        {
            name = source.name;
            m_Color = source.m_Color;
            m_FloatNames.AddRange(source.m_FloatNames);
            m_FloatValues.AddRange(source.m_FloatValues);
            foreach (KeyValuePair<string, Texture> texture in source.m_Textures)
            {
                m_Textures[texture.Key] = texture.Value;
            }
        }

        private Material()
        {
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public void SetFloat(string name, float value)
        {
            int index = m_FloatNames.IndexOf(name);
            if (index < 0)
            {
                m_FloatNames.Add(name);
                m_FloatValues.Add(value);
            }
            else
            {
                m_FloatValues[index] = value;
            }
        }

        public float GetFloat(string name)
        {
            int index = m_FloatNames.IndexOf(name);
            return index < 0 ? 0f : m_FloatValues[index];
        }

        public void SetTexture(string name, Texture value)
        {
            m_Textures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            Texture texture;
            return m_Textures.TryGetValue(name, out texture) ? texture : null;
        }
    }

    public sealed class AudioClip : Object
    {
        [SerializeField] private float m_Length = 1f;

        /// <summary>
        /// This is one second unless the asset sets m_Length, unlike Unity, where the length is the
        /// clip's real duration in seconds.
        /// </summary>
        public float length
        {
            get { return m_Length; }
        }
    }

    public class Motion : Object
    {
    }

    public sealed class AnimationClip : Motion
    {
        [SerializeField] private float m_Length = 1f;

        /// <summary>
        /// This is one second unless the asset sets m_Length, unlike Unity, where the length is the
        /// clip's real duration in seconds.
        /// </summary>
        public float length
        {
            get { return m_Length; }
        }
    }

    public class AnimationClipPair
    {
        public AnimationClip originalClip;
        public AnimationClip overrideClip;
    }

    public sealed class AnimatorOverrideController : RuntimeAnimatorController
    {
        private readonly Dictionary<AnimationClip, AnimationClip> m_Overrides = new Dictionary<AnimationClip, AnimationClip>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public override AnimationClip[] animationClips
        {
            get { return runtimeAnimatorController != null ? runtimeAnimatorController.animationClips : new AnimationClip[0]; }
        }

        public AnimationClipPair[] clips
        {
            get
            {
                List<AnimationClipPair> pairs = new List<AnimationClipPair>();
                foreach (AnimationClip clip in animationClips)
                {
                    pairs.Add(new AnimationClipPair { originalClip = clip, overrideClip = this[clip] });
                }
                return pairs.ToArray();
            }
            set
            {
                foreach (AnimationClipPair pair in value)
                {
                    this[pair.originalClip] = pair.overrideClip;
                }
            }
        }

        public AnimationClip this[AnimationClip clip]
        {
            get
            {
                AnimationClip replacement;
                return clip != null && m_Overrides.TryGetValue(clip, out replacement) ? replacement : null;
            }
            set { m_Overrides[clip] = value; }
        }

        public AnimationClip this[string name]
        {
            get
            {
                foreach (AnimationClip clip in animationClips)
                {
                    if (clip.name == name)
                    {
                        return this[clip];
                    }
                }
                return null;
            }
            set
            {
                foreach (AnimationClip clip in animationClips)
                {
                    if (clip.name == name)
                    {
                        this[clip] = value;
                    }
                }
            }
        }
    }

    public class TextAsset : Object
    {
        private readonly string m_Text;

        public TextAsset() : this("")
        {
        }

        public TextAsset(string text)
        {
            m_Text = text;
        }

        public string text
        {
            get { return m_Text; }
        }

        /// <summary>
        /// The UTF-8 encoding of the text, unlike Unity, where bytes gives the raw contents of the
        /// asset file.
        /// </summary>
        public byte[] bytes
        {
            get { return System.Text.Encoding.UTF8.GetBytes(m_Text); }
        }
    }

    // No asset bundles exist on this host: a bundle holds nothing.
    public sealed class AssetBundle : Object
    {
        public T LoadAsset<T>(string name) where T : Object
        {
            return null;
        }
    }
}
