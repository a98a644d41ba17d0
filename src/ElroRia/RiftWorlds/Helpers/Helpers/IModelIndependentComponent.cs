namespace ElroRia.RiftWorlds.Helpers.Helpers
{
    /// <summary>
    /// A component on a hero's model that refers to the model's bones and can keep those references
    /// as paths, to find them again after the model is swapped.
    /// </summary>
    public interface IModelIndependentComponent
    {
        bool VolatileStateIsValid();

        void SaveVolatileState();

        void RestoreVolatileState();
    }
}
