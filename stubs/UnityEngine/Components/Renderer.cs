// Stand-in for the Unity engine: Renderer, the base of the components that draw. Nothing is drawn; it keeps
// whether it is enabled and its material. Reading `material` gives the renderer its own copy of the shared
// material first, as the engine does.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private Material m_Material;
        // Whether m_Material is already this renderer's own copy.
        private bool m_OwnsMaterial;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public Material sharedMaterial
        {
            get { return m_Material; }
            set
            {
                m_Material = value;
                m_OwnsMaterial = false;
            }
        }

        public Material material
        {
            get
            {
                if (!m_OwnsMaterial && m_Material != null)
                {
                    m_Material = new Material(m_Material) { name = m_Material.name + " (Instance)" };
                    m_OwnsMaterial = true;
                }
                return m_Material;
            }
            set
            {
                m_Material = value;
                m_OwnsMaterial = true;
            }
        }
    }
}
