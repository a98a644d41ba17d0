namespace ElroRia.RiftWorlds.RiftWorldsClient.Application.Enum
{
    /// <summary>
    /// Where the application is: on the home screens, on a battle point, in a battle, paused by the
    /// system, or out of the app. Home is the state it starts in.
    /// </summary>
    public enum ApplicationStates
    {
        HOME,
        BATTLE_POINT,
        BATTLE,
        Pause,
        OutOfApp
    }
}
