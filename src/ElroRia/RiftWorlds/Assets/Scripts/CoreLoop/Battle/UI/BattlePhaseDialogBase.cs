/*
 * Base for battle dialogs that need the scene's BattleFieldMediator. SetupDialog runs the base
 * setup first, then caches the mediator found by scanning the loaded objects.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.WM;
using UnityEngine;

using ElroRia.RiftWorlds.GeneralUtilities.Logging;
namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI
{
    public abstract class BattlePhaseDialogBase : BaseDialog
    {
        protected BattleFieldMediator battleUIMediator { get; private set; }

        protected override void SetupDialog()
        {
            base.SetupDialog();
            
            battleUIMediator = GetBattleFieldMediator();
        }

        protected BattleFieldMediator GetBattleFieldMediator()
        {
            BattleFieldMediator[] mediators = FindObjectsOfType<BattleFieldMediator>();

            // With several mediators the first one returned is used and a warning is logged. With
            // none, a warning is logged and null comes back, so battleUIMediator can be null in
            // subclasses.
            if (mediators.Length > 0)
            {
                if (mediators.Length > 1)
                {
                    Log.Warning(LogCategory.UI, LogSeverityDetail.MEDIUM, "More than 1 [BattleFieldMediator] found for [" + name + "]!");
                }

                return mediators[0];
            }
            else
            {
                Log.Warning(LogCategory.UI, LogSeverityDetail.MEDIUM, "No [BattleFieldMediator] found for [" + name + "]!");

                return null;
            }
        }
    }
}
