namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers
{
    /// <summary>
    /// The kinds of buff and debuff a skill puts on a hero, as the combat text names them
    /// (combat_modifer_&lt;kind&gt;).
    /// </summary>
    public enum HeroModifierTypes
    {
        Stun,
        Burn,
        Shield,
        Defense
    }
}
