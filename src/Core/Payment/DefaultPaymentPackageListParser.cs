namespace Core.Payment
{
    /// <summary>
    /// Reads the server's payment package list answer.
    /// </summary>
    public class DefaultPaymentPackageListParser
    {
    }
}
