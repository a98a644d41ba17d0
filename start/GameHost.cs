// The host's part of the game: what the engine and the device do around the game's code. It registers what
// each scene holds (there are no scene files), starts the game server's stand-in at the address the game's
// setting names, loads the first scene and carries out the commands of standard input.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.IO;
using ElroRia.RiftWorlds.MetaLoop.HomeScreen;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.Helpers.Network;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using RiftWorldsServer;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public sealed class GameHost : IDisposable
{
    private readonly GameServer server;

    private GameHost(GameServer server)
    {
        this.server = server;
    }

    public bool Quit { get; private set; }

    public static GameHost Start()
    {
        SceneManager.RegisterBuilder("LoadingScene", BuildLoadingScene);
        SceneManager.RegisterBuilder("Home", BuildHome);
        SceneManager.RegisterBuilder("Menu", BuildMenu);
        SceneManager.RegisterBuilder("DEV_battle_scene", BuildBattleScene);
        SceneManager.RegisterBuilder("DEV_battle_player_vs_player", BuildBattleScene);
        SceneManager.RegisterBuilder("SkillEditor", BuildSkillEditor);
        KeyValuePair<string, int> address = new UnityServerEndpointProvider().GetGameAddress();
        GameHost host = new GameHost(GameServer.Start(address.Key, address.Value));
        SceneManager.LoadScene("LoadingScene");
        PlayerLoop.RunFrame();
        return host;
    }

    /// <summary>
    /// Carries out one command: wait SECONDS, click PATH, drag PATH PATH..., slide PATH VALUE, type PATH TEXT,
    /// pick PATH OPTION, press PATH, release, screen, scene NAME, quit. An argument that holds spaces is written
    /// in double quotes, save the last of click, press, type and pick, which is the rest of the line.
    /// </summary>
    public void Execute(string line, TextWriter output)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        string command = words.Length > 0 ? words[0] : "";
        string rest = argument;
        string path = Next(ref rest);
        switch (command)
        {
            case "":
                break;
            case "wait":
                Wait(float.Parse(argument, CultureInfo.InvariantCulture));
                break;
            case "click":
                EngineInput.Click(Unquote(argument));
                PlayerLoop.RunFrame();
                break;
            case "press":
                EngineInput.Hold(Unquote(argument));
                break;
            case "release":
                EngineInput.Release();
                PlayerLoop.RunFrame();
                break;
            case "drag":
                List<string> paths = new List<string> { path };
                while (rest.Length > 0)
                {
                    paths.Add(Next(ref rest));
                }
                if (paths.Count < 2)
                {
                    output.WriteLine("drag needs two paths");
                    break;
                }
                EngineInput.Drag(paths.ToArray());
                PlayerLoop.RunFrame();
                break;
            case "slide":
                float value;
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    output.WriteLine("slide needs a path and a number");
                    break;
                }
                EngineInput.Slide(path, value);
                PlayerLoop.RunFrame();
                break;
            case "type":
            case "pick":
                if (rest.Length == 0)
                {
                    output.WriteLine(command + " needs a path and a text");
                    break;
                }
                if (command == "type")
                {
                    EngineInput.Type(path, Unquote(rest));
                }
                else
                {
                    EngineInput.Pick(path, Unquote(rest));
                }
                PlayerLoop.RunFrame();
                break;
            case "screen":
                foreach (string screenLine in EngineInput.Screen())
                {
                    output.WriteLine(screenLine);
                }
                break;
            case "scene":
                SceneNames scene;
                if (Enum.TryParse(argument, out scene))
                {
                    SignalRegistry<SceneNames, TransitionContext>.Get<OpenSceneSignal>().Dispatch(scene, null);
                }
                else
                {
                    SceneManager.LoadScene(argument);
                }
                PlayerLoop.RunFrame();
                break;
            case "quit":
                Quit = true;
                break;
            default:
                output.WriteLine("unknown command: " + line.Trim());
                break;
        }
    }

    // Takes the first argument off the arguments: up to the next space, or, in double quotes, up to the closing one.
    private static string Next(ref string arguments)
    {
        int end = arguments.StartsWith("\"") ? arguments.IndexOf('"', 1) + 1 : arguments.IndexOf(' ');
        if (end <= 0)
        {
            end = arguments.Length;
        }
        string first = Unquote(arguments.Substring(0, end));
        arguments = arguments.Substring(end).Trim();
        return first;
    }

    private static string Unquote(string argument)
    {
        return argument.Length >= 2 && argument.StartsWith("\"") && argument.EndsWith("\"") ? argument.Substring(1, argument.Length - 2) : argument;
    }

    /// <summary>
    /// Runs frames for that much game time at the pace of real time, as a device does; the server's answers
    /// arrive meanwhile.
    /// </summary>
    public static void Wait(float seconds)
    {
        Stopwatch clock = Stopwatch.StartNew();
        float end = Time.unscaledTime + seconds - PlayerLoop.FrameStep * 0.5f;
        while (Time.unscaledTime < end)
        {
            PlayerLoop.RunFrame();
            int ahead = (int)(clock.Elapsed.TotalMilliseconds < 0 ? 0 : PlayerLoop.FrameStep * 1000 - clock.Elapsed.TotalMilliseconds);
            if (ahead > 0)
            {
                Thread.Sleep(ahead);
            }
            clock.Restart();
        }
    }

    public void Dispose()
    {
        server.Stop();
    }

    // Every scene has its camera and its event system, the object the game blocks input through.
    private static void BuildSceneBasics()
    {
        new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
        new GameObject("EventSystem", typeof(EventSystem));
    }

    private static void BuildLoadingScene()
    {
        BuildSceneBasics();
        UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/Scenes/LoadingScene/Boot")).name = "Boot";
    }

    private static void BuildHome()
    {
        BuildSceneBasics();
        new GameObject("DragArea", typeof(DragArea));
    }

    // The battle playground's menu scene: its configuration screen, with the battle locations and the saved setups.
    private static void BuildMenu()
    {
        BuildSceneBasics();
        UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/Scenes/Menu/BattlePlaygroundMenu")).name = "BattlePlaygroundMenu";
    }

    // The battle scene: the battlefield with its locations, the mediator that opens the battle's screens and
    // builds the heroes' objects, and the camera rig, whose active camera is the scene's camera.
    private static void BuildBattleScene()
    {
        new GameObject("EventSystem", typeof(EventSystem));
        UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/Scenes/Battle/BattleScene")).name = "BattleScene";
    }

    // The skill editor's scene: its battlefield with the spawn points, its camera, the controller that spawns the
    // dummies and casts the chosen skill, and the hero, skill and time-scale panels.
    private static void BuildSkillEditor()
    {
        BuildSceneBasics();
        UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/Scenes/SkillEditor/SkillEditor")).name = "SkillEditor";
    }
}
