// Stand-in for the Unity engine: PointerEventData, the state of one pointer (a touch) handed to the
// pointer and drag handlers. Positions are in screen pixels.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
            eligibleForClick = false;
            clickCount = 0;
            button = InputButton.Left;
        }

        public Vector2 position { get; set; }

        public Vector2 delta { get; set; }

        public Vector2 pressPosition { get; set; }

        public RaycastResult pointerCurrentRaycast { get; set; }

        public GameObject pointerEnter { get; set; }

        public GameObject pointerPress { get; set; }

        public GameObject pointerDrag { get; set; }

        public InputButton button { get; set; }

        public int clickCount { get; set; }

        public bool eligibleForClick { get; set; }

        public bool dragging { get; set; }

        /// <summary>
        /// Unlike Unity, which writes a multi-line listing of more fields with bold labels, this
        /// stub gives one comma-separated line.
        /// </summary>
        public override string ToString()
        {
            return "position: " + position + ", delta: " + delta + ", pressPosition: " + pressPosition
                + ", pointerEnter: " + pointerEnter + ", pointerPress: " + pointerPress + ", pointerDrag: " + pointerDrag
                + ", current raycast: " + pointerCurrentRaycast;
        }
    }
}
