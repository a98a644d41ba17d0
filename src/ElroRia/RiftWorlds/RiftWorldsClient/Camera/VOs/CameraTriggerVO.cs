namespace ElroRia.RiftWorlds.RiftWorldsClient.Camera.VOs
{
    /// <summary>
    /// A request of a trigger for the battle camera to show a hero: the hero, the bone to look at,
    /// how important and how long, and whether it overrides the camera's current shot.
    /// </summary>
    public class CameraTriggerVO
    {
        public int TargetIngameId;
        public string TargetBoneName;
        public int Priority;
        public float Duration;
        public bool Force;
    }
}
