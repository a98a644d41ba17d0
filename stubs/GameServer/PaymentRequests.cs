// Stand-in for the game server: the requests of the game's payment module, for real-money packages.
using System.Collections.Generic;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Lists the real-money packages of the game's payment configuration and grants a bought one once the
    /// app store has confirmed its receipt, each receipt once; a running Prime Time adds its bonus to a
    /// package's hard currency, and a running Prime Day counts the package's hard currency as bought. The
    /// requests are named by the message ids the game's PurchaseManager gives its payment module. The
    /// caller holds the store's SyncRoot.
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

        /// <summary>
        /// The packages, each with the hard currency it gives the player at a time and its own amount.
        /// </summary>
        public object GetPackages(PlayerRecord player, long now)
        {
            List<object> packages = balancing.PaymentPackages.ConvertAll<object>(package => new Dictionary<string, object>
            {
                { "productIdentifier", package.Tag },
                { "storeId", package.StoreId },
                { "hardCurrency", WithBonus(player, package.HardCurrency, now) },
                { "hardCurrencyOriginal", package.HardCurrency }
            });
            return new Dictionary<string, object> { { "packages", packages } };
        }

        /// <summary>
        /// Grants a package's hard currency for a receipt the app store issued for its product and that
        /// was not granted before; each Prime Day reward the purchase reaches goes to the inbox.
        /// </summary>
        public object Validate(PlayerRecord player, JsonElement data, long now)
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
            player.Currencies["HardCurrency"] = owned + WithBonus(player, package.HardCurrency, now);
            if (player.PrimeDay != null)
            {
                GameBalancing.PrimeDay offer = balancing.PrimeDays.Find(p => p.Id == player.PrimeDay.ConfigId);
                for (int reached = player.PrimeDay.AddBought(package.HardCurrency, offer, now); reached > 0; reached--)
                {
                    InboxRequests.Add(player, "prime_label_primeday_title", balancing.GetRewardParts(offer.RewardId));
                }
            }
            return new Dictionary<string, object> { { "currencies", player.Currencies } };
        }

        private static int WithBonus(PlayerRecord player, int hardCurrency, long now)
        {
            return player.PrimeTime != null ? player.PrimeTime.WithBonus(hardCurrency, now) : hardCurrency;
        }
    }
}
