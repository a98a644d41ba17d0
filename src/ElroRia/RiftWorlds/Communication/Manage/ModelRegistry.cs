namespace ElroRia.RiftWorlds.Communication.Manage
{
    /// <summary>
    /// Hands out one instance of each model, created on its first Get.
    /// </summary>
    public static class ModelRegistry
    {
        private static readonly InstancesByType models = new InstancesByType();

        public static T Get<T>() where T : class, new()
        {
            return models.Get<T>();
        }

        internal static void Reset()
        {
            models.Clear();
        }
    }
}
