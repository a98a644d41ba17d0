// Stand-in for Vectrosity: VectorLine, a line through 2D screen points or 3D world points, with its own
// object (a RectTransform) in the scene. It keeps its points, colour, width, texture and active state; drawing
// shows nothing, as nothing is rendered.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
    public class VectorLine
    {
        // The camera 3D lines are projected through, shared by every line.
        private static Camera s_Camera3D;

        private readonly List<Vector2> m_Points2;
        private readonly List<Vector3> m_Points3;
        private GameObject m_GameObject;
        private RectTransform m_RectTransform;
        private bool m_Active = true;

        // A line through screen points, drawn with the texture at this width in pixels.
        public VectorLine(string name, List<Vector2> points, Texture texture, float width)
        {
            m_Points2 = points ?? new List<Vector2>();
            Init(name, texture, width);
        }

        // A line through world points, seen through the 3D camera, at this width in pixels.
        public VectorLine(string name, List<Vector3> points, float width)
        {
            m_Points3 = points ?? new List<Vector3>();
            Init(name, null, width);
        }

        private void Init(string name, Texture texture, float width)
        {
            this.texture = texture;
            lineWidth = width;
            color = Color.white;
            textureScale = 0f;
            m_GameObject = new GameObject(name, typeof(RectTransform));
            m_RectTransform = (RectTransform)m_GameObject.transform;
        }

        public Texture texture { get; private set; }

        public float lineWidth { get; private set; }

        // The points of a 2D line; null for a 3D line.
        public List<Vector2> points2
        {
            get { return m_Points2; }
        }

        // The points of a 3D line; null for a 2D line.
        public List<Vector3> points3
        {
            get { return m_Points3; }
        }

        public Color color { get; set; }

        // How the texture repeats along the line; kept, as nothing is drawn.
        public float textureScale { get; set; }

        // Whether the line shows: its object is active with it.
        public bool active
        {
            get { return m_Active; }
            set
            {
                m_Active = value;
                if (m_GameObject != null)
                {
                    m_GameObject.SetActive(value);
                }
            }
        }

        // The line's object; null once the line is destroyed.
        public RectTransform rectTransform
        {
            get { return m_RectTransform != null ? m_RectTransform : null; }
        }

        // Redraws the line from its points. Nothing is rendered, so there is nothing to redo.
        public void Draw()
        {
        }

        public static void SetCamera3D(Camera camera)
        {
            s_Camera3D = camera;
        }

        // Destroys the lines' objects. The list itself is left to the caller.
        public static void Destroy(List<VectorLine> lines)
        {
            if (lines == null)
            {
                return;
            }
            foreach (VectorLine line in lines)
            {
                if (line != null && line.m_GameObject != null)
                {
                    Object.Destroy(line.m_GameObject);
                }
            }
        }
    }
}
