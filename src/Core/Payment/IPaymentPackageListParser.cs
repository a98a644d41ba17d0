using System.Collections.Generic;
using System.Text.Json;

namespace Core.Payment
{
    /// <summary>
    /// Reads the game server's answer to the payment package list request.
    /// </summary>
    public interface IPaymentPackageListParser
    {
        List<GamePaymentPackage> Parse(JsonElement answer);
    }
}
