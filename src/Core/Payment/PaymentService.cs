namespace Core.Payment
{
    /// <summary>
    /// The payment module's service.
    /// </summary>
    public class PaymentService : IPaymentService
    {
        public string ActiveStoreId { get; private set; }
    }
}
