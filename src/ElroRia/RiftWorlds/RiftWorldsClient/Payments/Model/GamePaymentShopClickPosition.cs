namespace ElroRia.RiftWorlds.RiftWorldsClient.Payments.Model
{
    /// <summary>
    /// Where the player opened the shop from, for tracking.
    /// </summary>
    public enum GamePaymentShopClickPosition
    {
        IngameNotification
    }
}
