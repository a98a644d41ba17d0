/*
 * Compares the player's remaining mana from the mana service against manaAmount using the given
 * check type. GetCurrentValue supplies the value and the NumericCheckCondition base compares it.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions.Abstract;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class ManaAmountCondition : NumericCheckCondition
    {
        public ManaAmountCondition(int manaAmount, NumericCheckTypes checkType) : base(manaAmount, checkType)
        {
        }

        protected override int GetCurrentValue()
        {
            ManaService manaService = ServiceRegistry.Get<ManaService>();
            return manaService.GetRemainingMana(Teams.Player);
        }
    }
}
