/*
 * Met when the current dialog is exactly DropPhaseDialog or FightPhaseDialog and the wave model's
 * current wave number equals the configured wave. The dialog check comes first, so the wave number
 * is ignored outside those two screens.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Model;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.FightPhase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class BattleWaveCondition : BaseTutorialCondition
    {
        private int wave;

        public BattleWaveCondition(int wave)
        {
            this.wave = wave;
        }

        public override bool IsConditionFulfilled()
        {
            BaseDialog currentDialog = UIManager.Instance.CurrentDialog;
            if (currentDialog == null)
            {
                return false;
            }

            // These are exact type checks, so subclasses of either dialog do not count.
            if (currentDialog.GetType() != typeof(DropPhaseDialog) && currentDialog.GetType() != typeof(FightPhaseDialog))
            {
                return false;
            }

            return ModelRegistry.Get<WaveModel>().CurrentWaveNumber == wave;
        }
    }
}
