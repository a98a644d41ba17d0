namespace ElroRia.RiftWorlds.RiftWorldsClient.Helpers
{
    /// <summary>
    /// The places UIAnimationManager flies icons to, and the key of their sprites in the UI
    /// animation collection. HARD_CURRENCY is another name of the hard currency icon. The currency icons
    /// share their currency's ResourceTypes value, as the currency bar registers its items by currency.
    /// </summary>
    public enum AnimationTargetType
    {
        SoftCurrencyIcon = 1,
        HardCurrencyIcon = 2,
        HARD_CURRENCY = HardCurrencyIcon
    }
}
