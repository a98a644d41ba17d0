/*
 * React configuration that also carries an integer id tagged with its key.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class ReactEffectConfigurationSO : ReactConfigurationSO
    {
        [SpreadsheetCell("id")] public int Id;
    }
}
