// Stand-in for the game server: the requests of the game's payment module, for real-money packages.
using System.Collections.Generic;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Lists the real-money packages of the game's payment configuration and grants a bought one once the
    /// app store has confirmed its receipt, each receipt once. The requests are named by the message ids
    /// the game's PurchaseManager gives its payment module. The caller holds the store's SyncRoot.
    /// </summary>
    public class PaymentRequests
    {
        /// <summary>
        /// The payment package list (PPL).
        /// </summary>
        public const string PackageList = "1000";

        /// <summary>
        /// The validation of a purchase (VPP).
        /// </summary>
        public const string ValidatePurchase = "1001";

        private readonly GameBalancing balancing;

        public PaymentRequests(GameBalancing balancing)
        {
            this.balancing = balancing;
        }

        public object GetPackages()
        {
            List<object> packages = balancing.PaymentPackages.ConvertAll<object>(package => new Dictionary<string, object>
            {
                { "productIdentifier", package.Tag },
                { "storeId", package.StoreId },
                { "hardCurrency", package.HardCurrency },
                { "hardCurrencyOriginal", package.HardCurrency }
            });
            return new Dictionary<string, object> { { "packages", packages } };
        }

        /// <summary>
        /// Grants a package's hard currency for a receipt the app store issued for its product and that
        /// was not granted before.
        /// </summary>
        public object Validate(PlayerRecord player, JsonElement data)
        {
            string tag = data.GetProperty("productIdentifier").GetString();
            string receipt = data.GetProperty("receipt").GetString();
            GameBalancing.PaymentPackage package = balancing.PaymentPackages.Find(p => p.Tag == tag);
            if (package == null)
            {
                throw new RequestRefusedException("no payment package " + tag);
            }
            if (player.Receipts != null && player.Receipts.Contains(receipt))
            {
                throw new RequestRefusedException("receipt " + receipt + " was granted already");
            }
            if (!AppStore.Store.Verify(package.StoreId, receipt))
            {
                throw new RequestRefusedException("the app store did not issue receipt " + receipt + " for " + package.StoreId);
            }

            if (player.Receipts == null)
            {
                player.Receipts = new List<string>();
            }
            player.Receipts.Add(receipt);
            int owned;
            player.Currencies.TryGetValue("HardCurrency", out owned);
            player.Currencies["HardCurrency"] = owned + package.HardCurrency;
            return new Dictionary<string, object> { { "currencies", player.Currencies } };
        }
    }
}
