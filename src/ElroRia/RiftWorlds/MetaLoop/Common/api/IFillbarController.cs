/*
 * Sets how full a fill bar is from a single float amount.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Common.api
{
    public interface IFillbarController
    {
        void SetFillPercental(float fillAmount);
    }
}
