namespace Core.Payment
{
    /// <summary>
    /// The payment module's service: the app store the device's purchases go through.
    /// </summary>
    public interface IPaymentService
    {
        /// <summary>
        /// The id of the store in use; null until the module has been initialised with one.
        /// </summary>
        string ActiveStoreId { get; }
    }
}
