/*
 * Each Fire overload invokes the delegate with its arguments only when it is non-null, so raising
 * an event nobody subscribed to does nothing.
 */
namespace ElroRia.RiftWorlds.RiftWorldsClient.Helpers
{
    /// <summary>
    /// Raises an event or callback if anything listens, as a static call or as an extension.
    /// </summary>
    public static class GenericEventHandlerHelper
    {
        public static void Fire(this GenericAction action)
        {
            // The test reads the parameter, a copy of the delegate reference, so it cannot turn
            // null between the check and the call.
            if (action != null)
            {
                action();
            }
        }

        public static void Fire<T>(this GenericAction<T> action, T arg)
        {
            if (action != null)
            {
                action(arg);
            }
        }

        public static void Fire<T1, T2>(this GenericAction<T1, T2> action, T1 arg1, T2 arg2)
        {
            if (action != null)
            {
                action(arg1, arg2);
            }
        }

        public static void Fire<T1, T2, T3>(this GenericAction<T1, T2, T3> action, T1 arg1, T2 arg2, T3 arg3)
        {
            if (action != null)
            {
                action(arg1, arg2, arg3);
            }
        }
    }
}
