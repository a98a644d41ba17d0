namespace Core.Payment
{
    /// <summary>
    /// A product the store offers, by the game's product id.
    /// </summary>
    public interface IGamePaymentPackage
    {
        string ProductIdentifier { get; }
    }
}
