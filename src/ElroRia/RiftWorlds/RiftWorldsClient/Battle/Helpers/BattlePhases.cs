namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers
{
    /// <summary>
    /// The phases of a battle: outside one, placing heroes before a wave, fighting a wave (also called
    /// the battle's own phase), a battle run as a simulation, a battle whose result has come.
    /// </summary>
    public enum BattlePhases
    {
        NON_BATTLE,
        DEPLOY,
        FIGHT,
        Battle = FIGHT,
        SIMULATE,
        BattleResultReceived
    }
}
