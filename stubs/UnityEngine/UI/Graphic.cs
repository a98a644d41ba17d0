// Stand-in for the Unity engine: Graphic, the base of everything the UI draws (Image, Text, TextMeshProUGUI).
// Nothing is drawn; it keeps its colour, material and raycast flag. The dirty calls are the engine's hooks
// for rebuilding the mesh, which subclasses override.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        private static Material s_DefaultMaterial;

        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private Material m_Material;
        [SerializeField] private bool m_RaycastTarget = true;

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color != value)
                {
                    m_Color = value;
                    SetVerticesDirty();
                }
            }
        }

        // The material set on this graphic, or the shared default UI material when none is.
        public virtual Material material
        {
            get { return m_Material != null ? m_Material : DefaultMaterial; }
            set
            {
                if (m_Material != value)
                {
                    m_Material = value;
                    SetMaterialDirty();
                }
            }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        private static Material DefaultMaterial
        {
            get
            {
                if (s_DefaultMaterial == null)
                {
                    s_DefaultMaterial = (Material)System.Activator.CreateInstance(typeof(Material), true);
                    s_DefaultMaterial.name = "Default UI Material";
                }
                return s_DefaultMaterial;
            }
        }

        // Sizes the rectangle to the graphic's content (an Image's sprite); a plain graphic has none.
        public virtual void SetNativeSize()
        {
        }

        public virtual void SetMaterialDirty()
        {
        }

        public virtual void SetVerticesDirty()
        {
        }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }
    }
}
