using Core.Net;

namespace Core.Payment
{
    /// <summary>
    /// The core framework's payment module: it provides IPaymentService, which talks to the game server
    /// with the message ids its network settings give.
    /// </summary>
    public class CorePaymentModule : CoreModule
    {
        public NetworkSettings NetworkSettings { get; private set; }

        public override void Install(string name)
        {
            Modularity.MapService<IPaymentService>(new PaymentService(this), name);
        }

        public void SetNetworkSettings(NetworkSettings networkSettings)
        {
            NetworkSettings = networkSettings;
        }
    }
}
