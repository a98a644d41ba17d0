/*
 * Keeps a persistent on-screen info panel. Awake shows a loading line with the build version read
 * from a text resource. Each time the version check passes or login succeeds, the panel is
 * rewritten with the player id, build version, server and client balancing versions and the game
 * server endpoint. A button opens the debug console.
 */
using System;
using System.Collections.Generic;
using System.Text;

using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Version.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.VersionCheck.Signals;
using ElroRia.RiftWorlds.UI;

using Opencoding.Console;

using UnityEngine;

using Object = UnityEngine.Object;

namespace ElroRia.RiftWorlds.MetaLoop.Common.Statistic
{
    public class TestingInformation : MonoBehaviour {
        [SerializeField]
        private ScreenStatistic screenStatisticComponent;

        [SerializeField]
        private BaseButton consoleButton;

        private string version;

        private void OnEnable() {
            // Both signals share one handler that rebuilds the whole text, so whichever fires last
            // decides what is shown; OnDisable removes both listeners.
            SignalRegistry.Get<VersionCheckPassedSignal>().AddListener(UpdateInformation);
            SignalRegistry.Get<LoginSuccessfulSignal>().AddListener(UpdateInformation);
        }

        private void OnDisable() {
            SignalRegistry.Get<VersionCheckPassedSignal>().RemoveListener(UpdateInformation);
            SignalRegistry.Get<LoginSuccessfulSignal>().RemoveListener(UpdateInformation);
        }

        private void Awake() {
            // Keeps the object across scene loads so the panel stays on screen.
            Object.DontDestroyOnLoad(this);

            RectTransform screenStatisticTransform = screenStatisticComponent.transform.GetComponent<RectTransform>();
            screenStatisticTransform.anchoredPosition = new Vector2(0.0f, 0.0f);

            // Trim strips surrounding whitespace and line breaks from the asset text so the
            // version sits on one line.
            version = ResourceManager.Get<TextAsset>("Configuration/build").text.Trim();

            screenStatisticComponent.UpdateStatisticInfoOnScreen("Loading information for version " + version);

            consoleButton.AddPressedListener(OnConsoleButton);
        }

        private void UpdateInformation() {
  
            AccountModel accountModel = ModelRegistry.Get<AccountModel>();
            VersionInfoModel versionModel = ModelRegistry.Get<VersionInfoModel>();

            StringBuilder informationAppendix = new StringBuilder();

            informationAppendix.Append("PlayerId = ").Append(accountModel.AccountVO.Id).AppendLine();
            informationAppendix.Append("Version = ").Append(version).AppendLine();
            informationAppendix.Append("Server Balancing Version = ").Append(versionModel.ServerBalancingVersion).AppendLine();
            informationAppendix.Append("Client Balancing Version = ").Append(versionModel.ClientBalancingVersion).AppendLine();

            KeyValuePair<string, int> serverAddress = ExternalDependenciesRegistry.Get<IServerEndpointProvider>().GetGameAddress();
            // The text ends without a line break as key:port; for example, key K and value 7000
            // give K:7000.
            informationAppendix.Append(serverAddress.Key).Append(":").Append(serverAddress.Value);
            screenStatisticComponent.UpdateStatisticInfoOnScreen(informationAppendix.ToString());
        }

        private void OnConsoleButton() {
            DebugConsole.IsVisible = true;
        }

    }
}
