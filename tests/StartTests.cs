/*
 * Drives a full game start for a device id that the server's seed data knows. It then checks the
 * log, the scene the start lands on, and the player and resources the client ended with. The
 * device id file is written before GameHost.Start so the start logs in as that seeded player.
 * Every Unity log message is recorded through a callback while console commands let the start run.
 * FreshGame.Reset runs before and after, so no state carries into other tests.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheStartRunsThroughLoginToTheHomeSceneWithTheServersPlayer()
    {
        FreshGame.Reset();
        // A player past the tutorial, whom the start takes to Home (a new device goes into the tutorial's first battle).
        Directory.CreateDirectory(Application.persistentDataPath);
        // The client reads its device id from this file. The seeded record looked up further down
        // is matched by this same string.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, RiftWorldsClientService.DeviceIdFileName), "seed-device-5");
        List<string> log = new List<string>();
        // Each message is stored as its LogType name followed by its text, so the check below can
        // match the "Error" and "Exception" prefixes.
        Application.LogCallback record = (condition, stackTrace, type) => log.Add(type + " " + condition);
        Application.logMessageReceived += record;
        try
        {
            using (GameHost host = GameHost.Start())
            {
                StringWriter output = new StringWriter();
                // The five seconds must cover connect, version check, login and the Home scene
                // load; a slower start fails the ordered log check.
                host.Execute("wait 5", output);
                host.Execute("screen", output);
                host.Execute("quit", output);
                Assert.True(host.Quit);
            }

            Assert.DoesNotContain(log, line => line.StartsWith("Error") || line.StartsWith("Exception"));
            string[] steps = { "Connected to the game server", "Version check passed", "Logged in", "Initialization sequence complete", "LOADING SCENE PROGRESS UPDATE: 1" };
            int at = 0;
            foreach (string step in steps)
            {
                // FindIndex searches from the previous match, so each step must be logged at or
                // after the one before it. A missing or earlier step gives -1. The start index is
                // not moved past a match, so one line could satisfy two steps that share text.
                at = log.FindIndex(at, line => line.Contains(step));
                Assert.True(at >= 0, "missing in the log, in order: " + step);
            }
            Assert.Equal(SceneNames.Home, UIManager.Instance.CurrentSceneState);

            // Expected values come from the seed file copied beside the test assembly, so the
            // checks follow the seed data.
            JsonElement seeded = JsonDocument.Parse(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Data", "Players.json"))).RootElement
                .GetProperty("players").EnumerateArray().First(record => record.GetProperty("deviceId").GetString() == "seed-device-5");
            PlayerVO player = ServiceRegistry.Get<PlayerService>().GetCurrentPlayer();
            Assert.Equal(seeded.GetProperty("profile").GetProperty("name").GetString(), player.Name);
            Assert.Equal(seeded.GetProperty("profile").GetProperty("level").GetInt32(), player.Level);
            Assert.Equal(seeded.GetProperty("profile").GetProperty("xp").GetInt64(), player.Xp);
            foreach (JsonProperty currency in seeded.GetProperty("currencies").EnumerateObject())
            {
                // Each key under currencies must be an exact ResourceTypes member name; Enum.Parse
                // throws on any other key and the test fails.
                ResourceTypes type = (ResourceTypes)System.Enum.Parse(typeof(ResourceTypes), currency.Name);
                Assert.Equal(currency.Value.GetInt32(), ServiceRegistry.Get<ResourceService>().GetResourceByType(type).Amount);
            }
        }
        finally
        {
            // Removed in finally so a failed assertion does not leave the callback recording
            // during later tests.
            Application.logMessageReceived -= record;
            FreshGame.Reset();
        }
    }
}
