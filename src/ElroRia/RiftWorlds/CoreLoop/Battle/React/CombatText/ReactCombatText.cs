using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using React;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.React.CombatText
{
    /// <summary>
    /// Tells the combat text of the buffs and debuffs a skill puts on its target.
    /// </summary>
    [ReactExpose("CombatText/")]
    public class ReactCombatText : ReactBehaviour
    {
        public void SendModifierType(HeroModifierTypes types, bool isBuff)
        {
            if (HasTarget())
            {
                SignalRegistry<int, bool, HeroModifierTypes>.Get<HeroModifierAddedSignal>().Dispatch(CurrentTarget.InGameId, isBuff, types);
            }
        }
    }
}
