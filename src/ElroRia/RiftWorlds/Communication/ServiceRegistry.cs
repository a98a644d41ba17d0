namespace ElroRia.RiftWorlds.Communication
{
    /// <summary>
    /// Hands out one instance of each service, created on its first Get.
    /// </summary>
    public static class ServiceRegistry
    {
        private static readonly InstancesByType services = new InstancesByType();

        public static T Get<T>() where T : class, new()
        {
            return services.Get<T>();
        }

        internal static void Reset()
        {
            services.Clear();
        }
    }
}
