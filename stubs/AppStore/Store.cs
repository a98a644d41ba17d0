// Stand-in for the device's app store: lists products and answers purchases, never paid unless a test asks.
using System;
using System.Collections.Generic;

namespace AppStore
{
    /// <summary>
    /// The app store the device buys from. Purchases end unpaid (the player cancels them); a test may
    /// make the next one paid, which issues a receipt that Verify then confirms for its product.
    /// </summary>
    public static class Store
    {
        /// <summary>
        /// The store's name, as the game's payment module reports it.
        /// </summary>
        public const string Id = "APP_STORE_STAND_IN";

        /// <summary>
        /// The store's listing: product id and price.
        /// </summary>
        private static readonly Dictionary<string, string> Prices = new Dictionary<string, string>
        {
            { "com.elroria.riftworlds.gems.small", "$1.99" },
            { "com.elroria.riftworlds.gems.medium", "$9.99" },
            { "com.elroria.riftworlds.gems.large", "$49.99" }
        };

        private static readonly object SyncRoot = new object();
        private static readonly Dictionary<string, string> paidReceipts = new Dictionary<string, string>();
        private static bool payNextPurchase;

        /// <summary>
        /// The prices of the products the store lists, by product id; unknown ids are left out.
        /// </summary>
        public static Dictionary<string, string> GetPrices(IEnumerable<string> productIds)
        {
            Dictionary<string, string> prices = new Dictionary<string, string>();
            foreach (string productId in productIds)
            {
                string price;
                if (productId != null && Prices.TryGetValue(productId, out price))
                {
                    prices[productId] = price;
                }
            }
            return prices;
        }

        /// <summary>
        /// Buys a product: the answer is unpaid, with the reason, unless a test asked for a paid one,
        /// which carries a receipt.
        /// </summary>
        public static void Purchase(string productId, Action<PurchaseResult> onResult)
        {
            PurchaseResult result = new PurchaseResult();
            lock (SyncRoot)
            {
                if (!Prices.ContainsKey(productId))
                {
                    result.Error = "the store has no product " + productId;
                }
                else if (!payNextPurchase)
                {
                    result.Error = "the player cancelled the purchase";
                }
                else
                {
                    payNextPurchase = false;
                    result.Paid = true;
                    result.Receipt = "order-" + Guid.NewGuid().ToString("N");
                    paidReceipts[result.Receipt] = productId;
                }
            }
            Console.WriteLine("[AppStore] purchase of " + productId + ": " + (result.Paid ? "paid" : result.Error));
            onResult(result);
        }

        /// <summary>
        /// Whether the store issued the receipt for a paid purchase of the product.
        /// </summary>
        public static bool Verify(string productId, string receipt)
        {
            lock (SyncRoot)
            {
                string paidProduct;
                return receipt != null && paidReceipts.TryGetValue(receipt, out paidProduct) && paidProduct == productId;
            }
        }

        /// <summary>
        /// For tests: the next purchase of a listed product is paid.
        /// </summary>
        internal static void PayNextPurchase()
        {
            lock (SyncRoot)
            {
                payNextPurchase = true;
            }
        }
    }
}
