/*
 * Serializable row that pairs a camera trigger type and a bone name with an integer priority; each
 * field is tagged with the key it is stored under.
 */
using System;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    [Serializable]
    public class HeroCameraPriorityEntryVO
    {
        [SpreadsheetCell("triggerType")]
        public CameraTriggerTypes TriggerType;
        
        [SpreadsheetCell("boneName")]
        public string BoneName;
        
        [SpreadsheetCell("priority")]
        public int Priority;
    }
}
