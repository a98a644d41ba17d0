using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals
{
    /// <summary>
    /// Switches the automatic use of the player's ultimate skills on or off.
    /// </summary>
    public class ToggleAutomaticUltimateSkillUsageSignal : Signal
    {
    }
}
