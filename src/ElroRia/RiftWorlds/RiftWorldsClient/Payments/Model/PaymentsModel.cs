using System;
using ElroRia.RiftWorlds.Communication.Model;
using Elroria.Core.Tracking;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Payments.Model
{
    /// <summary>
    /// What the client knows of the payment stores.
    /// </summary>
    public class PaymentsModel : BaseModel
    {
        /// <summary>
        /// The store type of a payment store's id (its StoreType name, in any case); UNKNOWN for no store
        /// or another one.
        /// </summary>
        public StoreType GetStoreType(string storeId)
        {
            StoreType storeType;
            return !string.IsNullOrEmpty(storeId) && Enum.TryParse(storeId, true, out storeType) ? storeType : StoreType.UNKNOWN;
        }
    }
}
