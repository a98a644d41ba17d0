namespace Core
{
    /// <summary>
    /// A module of the core framework: once installed it maps the services it provides.
    /// </summary>
    public abstract class CoreModule
    {
        /// <summary>
        /// Maps the module's services under the given name.
        /// </summary>
        public abstract void Install(string name);
    }
}
