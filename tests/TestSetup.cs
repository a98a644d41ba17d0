using Core;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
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
        // The tutorial's view outlives its objects in a static, as a new run of the program would not.
        typeof(TutorialManager).GetProperty("View").SetValue(null, null);
        ElroRia.RiftWorlds.MetaLoop.Localization.Instance.SetLanguage(ElroRia.RiftWorlds.MetaLoop.Localization.Instance.GetLanguageCodeForIndex(0));
    }
}
