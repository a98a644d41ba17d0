using Core;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using UnityEngine;
using Xunit;

// The engine stand-in and the registries keep one game per process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh engine, empty registries and the first language, as a new run of the program has them.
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
        // The heroes' objects are kept by a singleton of the game's own; a new run starts without it.
        typeof(ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers.HeroGameObjectManager)
            .GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        ElroRia.RiftWorlds.MetaLoop.Localization.Instance.SetLanguage(ElroRia.RiftWorlds.MetaLoop.Localization.Instance.GetLanguageCodeForIndex(0));
    }
}
