using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Context;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Shop
{
    /// <summary>
    /// Does not contain any useful logic, it just provides the transition context with a single shop package
    /// </summary>
    public class ShopPackageTransitionContext : PopupDialogTransitionContext
    {
        /// <summary>
        /// Passes true to the base popup context; what that flag controls is decided by
        /// PopupDialogTransitionContext.
        /// </summary>
        public ShopPackageTransitionContext(ShopPackageConfigurationVO package) : base(true)
        {
            Package = package;
        }

        public ShopPackageConfigurationVO Package { get; private set; }
    }
}
