namespace ElroRia.RiftWorlds.RiftWorldsClient.Helpers
{
    /// <summary>
    /// The places UIAnimationManager flies icons to, and the key of their sprites in the UI
    /// animation collection. HARD_CURRENCY is another name of the hard currency icon.
    /// </summary>
    public enum AnimationTargetType
    {
        SoftCurrencyIcon,
        HardCurrencyIcon,
        HARD_CURRENCY = HardCurrencyIcon
    }
}
