using Com.Elroria.Riftworlds.Protobuf.Data.Currencies;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Helper
{
    /// <summary>
    /// Texts of game data for labels.
    /// </summary>
    public static class GameDataStringsHelper
    {
        /// <summary>
        /// A price's amount: the hard currency when it costs any, the soft currency otherwise.
        /// </summary>
        public static string GetCostString(CostVO cost)
        {
            return GetCostString(cost, cost.Currency.HardCurrencyAmount > 0 ? CurrencyTypes.HARD_CURRENCY : CurrencyTypes.SOFT_CURRENCY);
        }

        /// <summary>
        /// A price's amount in one currency.
        /// </summary>
        public static string GetCostString(CostVO cost, CurrencyTypes currency)
        {
            return (currency == CurrencyTypes.HARD_CURRENCY ? cost.Currency.HardCurrencyAmount : cost.Currency.SoftCurrencyAmount).ToString();
        }
    }
}
