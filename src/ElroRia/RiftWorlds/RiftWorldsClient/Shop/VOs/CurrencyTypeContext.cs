/*
 * Carries one ResourceTypes value through a window transition; it is set once, in the constructor.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs
{
    /// <summary>
    /// Opens the shop on one currency's packages.
    /// </summary>
    public class CurrencyTypeContext : TransitionContext
    {
        public CurrencyTypeContext(ResourceTypes type)
        {
            Type = type;
        }

        /// <summary>
        /// The private setter keeps the currency fixed after the context is built.
        /// </summary>
        public ResourceTypes Type { get; private set; }
    }
}
