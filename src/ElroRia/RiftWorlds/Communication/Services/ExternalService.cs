namespace ElroRia.RiftWorlds.Communication.Services
{
    /// <summary>
    /// Base of the client's external providers, the engine-side implementations bound in
    /// ExternalDependenciesRegistry.
    /// </summary>
    public class ExternalService
    {
        public bool IsInitialized { get; set; }
    }
}
