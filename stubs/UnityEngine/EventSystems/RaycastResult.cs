// Stand-in for the Unity engine: RaycastResult, one object hit by an EventSystem raycast.
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }

        public override string ToString()
        {
            return "Name: " + (gameObject != null ? gameObject.name : "null");
        }
    }
}
