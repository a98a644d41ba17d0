/*
 * Supplies version data: a fixed version name, a build date read from a text resource, a network
 * id chosen by branch and a content version looked up per branch.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.RiftWorldsClient.Platform;
using ElroRia.RiftWorlds.RiftWorldsClient.Version.External;
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Version
{
    public class UnityVersionInformationProvider : ExternalService, IVersionInformationProvider
    {
        public static int[] CurrentContentVersion;

        public const string CurrentVersion = "1.0.2";

        /// <summary>
        /// Runs once before the class is first used and sets the current branch to ALPHA.
        /// </summary>
        static UnityVersionInformationProvider()
        {
            BranchHelper.Current = Branches.ALPHA;
            // GetContentVersion indexes by the branch's numeric value, so this order must match
            // the Branches enum; a value outside 0 to 4 throws.
            CurrentContentVersion = new[]
            {
                // Live
                2,

                // Nightly
                2,

                // RC
                8,

                // Alpha
                19,
                
                // Release
                13
            };
        }

        public string GetVersionName()
        {
            return CurrentVersion;
        }

        public int GetVersionDate()
        {
            string versionDateString = ResourceManager.Get<TextAsset>("Configuration/buildDate").text;
            int versionDate = 0;
            // Text that is not an integer falls back to the current UTC Unix time, e.g. "12345"
            // gives 12345.
            if (!int.TryParse(versionDateString, out versionDate))
            {
                versionDate = (int)DateTimeHelper.ToUnixTime(System.DateTime.UtcNow);
            }
            return versionDate;
        }

        public int GetNetworkId()
        {
            if (BranchHelper.Current == Branches.ALPHA)
            {
                return 77;
            }
            else
            {
                return 72;
            }
        }

        public int GetContentVersion()
        {
            return CurrentContentVersion[(int)BranchHelper.Current];
        }
    }
}
