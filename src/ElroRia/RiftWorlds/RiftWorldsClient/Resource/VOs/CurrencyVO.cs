namespace ElroRia.RiftWorlds.RiftWorldsClient.Resource.VOs
{
    /// <summary>
    /// An amount of hard and of soft currency, such as a price.
    /// </summary>
    public class CurrencyVO
    {
        public int HardCurrencyAmount;
        public int SoftCurrencyAmount;

        public CurrencyVO(int hardCurrencyAmount, int softCurrencyAmount)
        {
            HardCurrencyAmount = hardCurrencyAmount;
            SoftCurrencyAmount = softCurrencyAmount;
        }
    }
}
