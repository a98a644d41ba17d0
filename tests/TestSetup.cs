using System.Reflection;
using Core;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using UnityEngine;
using Xunit;

// The engine stand-in and the registries keep one game per process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh engine, empty registries, no hero objects' manager and the first language, as a new run of the program has them.
/// </summary>
internal static class FreshGame
{
    public static void Reset()
    {
        PlayerLoop.Reset();
        ServiceRegistry.Reset();
        ModelRegistry.Reset();
        SignalRegistry.Reset();
        ExternalDependenciesRegistry.Reset();
        Modularity.Reset();
        // The hero objects' manager is made once and hears the signals of the game it was made in; a new run has none.
        typeof(HeroGameObjectManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // The tutorial's view outlives its objects in a static, as a new run of the program would not.
        typeof(TutorialManager).GetProperty("View").SetValue(null, null);
        ElroRia.RiftWorlds.MetaLoop.Localization.Instance.SetLanguage(ElroRia.RiftWorlds.MetaLoop.Localization.Instance.GetLanguageCodeForIndex(0));
    }
}
