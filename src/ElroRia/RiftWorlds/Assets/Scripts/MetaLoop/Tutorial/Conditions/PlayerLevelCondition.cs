/*
 * Compares the current player's level against a required level. GetCurrentValue supplies the level
 * to the NumericCheckCondition base, which applies the chosen check type; the one-argument
 * constructor uses greater-than-or-equal.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions.Abstract;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions
{
    public class PlayerLevelCondition : NumericCheckCondition
    {
        public PlayerLevelCondition(int requiredLevel) : base(requiredLevel, NumericCheckTypes.GreaterThanOrEqual)
        {
        }

        public PlayerLevelCondition(int requiredLevel, NumericCheckTypes checkType) : base(requiredLevel, checkType)
        {
        }

        protected override int GetCurrentValue()
        {
            var player = ServiceRegistry.Get<PlayerService>().GetCurrentPlayer();
            return player.Level;
        }
    }
}
