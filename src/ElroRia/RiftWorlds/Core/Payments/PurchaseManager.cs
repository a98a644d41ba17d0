/*
 * Unity component that, on Awake, survives scene loads, installs the core payment module with
 * fixed network settings and a parser type, then maps the client's socket service for it.
 */
using Core.Net;
using Core.Payment;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using UnityEngine;

namespace ElroRia.RiftWorlds.Core.Payments
{
    public class PurchaseManager : MonoBehaviour
    {
        public PurchaseManager()
        {
        }

        public void Awake()
        {
            // Keeps this component's object alive across scene loads.
            DontDestroyOnLoad(this);
            
            var paymentModule = global::Core.Modularity.InstallModule<CorePaymentModule>();
            var networkSettings = new NetworkSettings();
            networkSettings.SetVPP(1001);
            networkSettings.SetOTL(1002);
            networkSettings.SetFTA(1003);
            networkSettings.SetPPL(1000);
            networkSettings.SetFRID(1005);
            networkSettings.SetPPLParserType<DefaultPaymentPackageListParser>();
            paymentModule.SetNetworkSettings(networkSettings);

            // Needs RiftWorldsClientService to be registered before this Awake runs.
            var socketService = ServiceRegistry.Get<RiftWorldsClientService>().SocketService;

            global::Core.Modularity.MapService<ISocketService>(socketService);
        }
    }
}
