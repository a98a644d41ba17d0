/*
 * Void delegate types taking zero to three arguments, paired with the null-checked Fire
 * extensions.
 */
namespace ElroRia.RiftWorlds.RiftWorldsClient.Helpers
{
    public delegate void GenericAction();

    public delegate void GenericAction<T>(T arg);

    public delegate void GenericAction<T1, T2>(T1 arg1, T2 arg2);

    public delegate void GenericAction<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);
}
