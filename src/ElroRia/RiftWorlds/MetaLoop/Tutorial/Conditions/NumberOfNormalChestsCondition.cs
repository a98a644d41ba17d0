/*
 * Met when the chest model's inventory ChestCount is at least numberOfChests. The constructor
 * fixes the check to greater-than-or-equal, and GetCurrentValue hands the count to the
 * NumericCheckCondition base.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions.Abstract;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class NumberOfNormalChestsCondition : NumericCheckCondition
    {
        public NumberOfNormalChestsCondition(int numberOfChests) : base(numberOfChests, NumericCheckTypes.GreaterThanOrEqual)
        {
        }

        protected override int GetCurrentValue()
        {
            var chestModel = ModelRegistry.Get<ChestModel>();
            return chestModel.ChestInventory.ChestCount;
        }
    }
}
