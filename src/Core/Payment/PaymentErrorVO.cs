namespace Core.Payment
{
    /// <summary>
    /// Why a payment step failed: a code and its description.
    /// </summary>
    public class PaymentErrorVO
    {
        public PaymentErrorVO(int errorCode, string description)
        {
            ErrorCode = errorCode;
            Description = description;
        }

        public int ErrorCode { get; private set; }

        public string Description { get; private set; }
    }
}
