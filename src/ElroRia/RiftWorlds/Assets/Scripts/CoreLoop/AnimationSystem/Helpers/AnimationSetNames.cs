namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers
{
    /// <summary>
    /// The animation sets a hero's AnimationSetCollectionSO holds, matched by name.
    /// </summary>
    public enum AnimationSetNames
    {
        Menu
    }
}
