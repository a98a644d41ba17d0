using ElroRia.RiftWorlds.Communication.Model;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Cheats
{
    /// <summary>
    /// The battle's cheats: whether the fight's screen is hidden (HideFightPhaseUICheatSignal).
    /// </summary>
    public class BattleCheatModel : BaseModel
    {
        public bool HideFightPhaseUI { get; set; }
    }
}
