using System.Collections.Generic;
using System.Text.Json;

namespace Core.Payment
{
    /// <summary>
    /// Reads the server's payment package list answer: {"packages": [{"productIdentifier", "storeId",
    /// "hardCurrency", "hardCurrencyOriginal"}]}, the store's product id going into the package's ShopData.
    /// </summary>
    public class DefaultPaymentPackageListParser : IPaymentPackageListParser
    {
        public List<GamePaymentPackage> Parse(JsonElement answer)
        {
            List<GamePaymentPackage> packages = new List<GamePaymentPackage>();
            foreach (JsonElement entry in answer.GetProperty("packages").EnumerateArray())
            {
                packages.Add(new GamePaymentPackage
                {
                    ProductIdentifier = entry.GetProperty("productIdentifier").GetString(),
                    HardCurrency = entry.GetProperty("hardCurrency").GetInt32(),
                    HardCurrencyOriginal = entry.GetProperty("hardCurrencyOriginal").GetInt32(),
                    ShopData = new ProductShopData { ProductId = entry.GetProperty("storeId").GetString() }
                });
            }
            return packages;
        }
    }
}
