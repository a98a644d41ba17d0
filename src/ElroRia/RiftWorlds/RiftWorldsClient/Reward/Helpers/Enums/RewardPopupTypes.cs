namespace ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Enums
{
    /// <summary>
    /// The occasions a reward popup shows rewards for.
    /// </summary>
    public enum RewardPopupTypes
    {
        Simple,
        Success,
        Quest,
        Chest,
        FreeReward,
        InboxReward,
        InGameShop,
        Prime,
        choicePopup
    }
}
