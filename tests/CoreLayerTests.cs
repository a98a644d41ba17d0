/*
 * Checks the core layer the game relies on: signal dispatch order, the service, signal and
 * dependency registries, timer-driven UI and one-shot actions on the frame loop, and logging
 * across threads. Each test gets fresh registries from the constructor and advances time only by
 * running PlayerLoop frames, so every timing check is in simulated time, not wall time.
 */
using System.Collections.Generic;
using System.Threading;
using ElroRia.RiftWorlds.Assets.Scripts.Balancing;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.Helpers;
using ElroRia.RiftWorlds.MetaLoop.HeroUpgrade;
using ElroRia.RiftWorlds.RiftWorldsClient.News.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using UnityEngine;
using Xunit;

public class CoreLayerTests
{
    /// <summary>
    /// A private signal type, so the registries hold an instance that no code outside this class
    /// can name.
    /// </summary>
    private class OrderSignal : Signal<int>
    {
    }

    /// <summary>
    /// xUnit creates a new instance for each test, so this reset runs before every test in the
    /// class.
    /// </summary>
    public CoreLayerTests()
    {
        FreshGame.Reset();
    }

    [Fact]
    public void SignalListenersRunInOrderWhenOneIsRemovedDuringADispatch()
    {
        List<string> calls = new List<string>();
        OrderSignal signal = SignalRegistry<int>.Get<OrderSignal>();
        // The lambdas are kept in variables so the same delegate instances can be removed later;
        // first is declared as null beforehand so its own body can refer to it.
        System.Action<int> second = value => calls.Add("second " + value);
        System.Action<int> first = null;
        first = value =>
        {
            calls.Add("first " + value);
            // It removes itself and the next listener in the middle of a dispatch: second must not
            // run for value 1, and third must still run after it.
            signal.RemoveListener(first);
            signal.RemoveListener(second);
        };
        signal.AddListener(first);
        signal.AddListener(second);
        signal.AddListener(value => calls.Add("third " + value));

        signal.Dispatch(1);
        // Fetched through the non-generic registry; the expected calls show it is the same
        // instance, with only third left.
        SignalRegistry.Get<OrderSignal>().Dispatch(2);

        Assert.Equal(new[] { "first 1", "third 1", "third 2" }, calls);
        Assert.False(signal.HasListener(first));
    }

    [Fact]
    public void RegistriesHandOutOneInstancePerTypeAndRebindReplacesABinding()
    {
        // Two Gets of one type return the same object, and for the signal the typed and untyped
        // registries share one instance.
        Assert.Same(ServiceRegistry.Get<ThreadDispatcherService>(), ServiceRegistry.Get<ThreadDispatcherService>());
        Assert.Same(SignalRegistry<int>.Get<OrderSignal>(), SignalRegistry.Get<OrderSignal>());

        UnityNewsConfigurationProvider bound = new UnityNewsConfigurationProvider();
        ExternalDependenciesRegistry.Bind<INewsConfigurationProvider>(bound);
        Assert.Same(bound, ExternalDependenciesRegistry.Get<INewsConfigurationProvider>());
        // A second Bind of an interface that is already bound throws, even with the same object;
        // only Rebind replaces the binding.
        Assert.Throws<System.InvalidOperationException>(() => ExternalDependenciesRegistry.Bind<INewsConfigurationProvider>(bound));

        UnityNewsConfigurationProvider replacement = new UnityNewsConfigurationProvider();
        ExternalDependenciesRegistry.Rebind<INewsConfigurationProvider>(replacement);
        Assert.Same(replacement, ExternalDependenciesRegistry.Get<INewsConfigurationProvider>());
    }

    [Fact]
    public void AnimatedStarsTickOnATimerAndReuseRecycledStars()
    {
        GameObject row = new GameObject("Stars", typeof(RectTransform));
        AnimatedStarsController stars = row.AddComponent<AnimatedStarsController>();
        int finished = 0;
        stars.OnAnimationFinished += () => finished++;

        // ShowStars(3) adds one star after a frame and all three by 0.2 s, then raises
        // OnAnimationFinished once by 0.4 s and never again on later frames.
        stars.ShowStars(3);
        PlayerLoop.RunFrame();
        Assert.Equal(1, row.transform.childCount);
        PlayerLoop.RunFor(0.2f);
        Assert.Equal(3, row.transform.childCount);
        Assert.Equal(0, finished);
        PlayerLoop.RunFor(0.2f);
        Assert.Equal(1, finished);
        PlayerLoop.RunFor(0.5f);
        Assert.Equal(1, finished);

        List<Transform> firstStars = new List<Transform>();
        foreach (Transform star in row.transform)
        {
            firstStars.Add(star);
        }
        // Calling it again removes the current stars at once; the two shown half a second later
        // must be among the first three, active again, and end with a second finish event.
        stars.ShowStars(2);
        Assert.Equal(0, row.transform.childCount);
        PlayerLoop.RunFor(0.5f);
        Assert.Equal(2, row.transform.childCount);
        foreach (Transform star in row.transform)
        {
            Assert.Contains(star, firstStars);
            Assert.True(star.gameObject.activeSelf);
        }
        Assert.Equal(2, finished);
    }

    [Fact]
    public void OneShotTimedActionFiresOnceAtItsTime()
    {
        int fired = 0;
        // Due at 0.5 s: still pending at 0.4 s, fired by 0.6 s, and not fired again over the next
        // second.
        TimedActionHelper.GameActionIn(() => fired++, 0.5f);
        PlayerLoop.RunFor(0.4f);
        Assert.Equal(0, fired);
        PlayerLoop.RunFor(0.2f);
        Assert.Equal(1, fired);
        PlayerLoop.RunFor(1f);
        Assert.Equal(1, fired);
    }

    [Fact]
    public void LogReachesTheEngineLogAndOtherThreadsWaitForTheFrameLoop()
    {
        List<string> lines = new List<string>();
        Application.LogCallback record = (condition, stackTrace, type) => lines.Add(type + " " + condition);
        Application.logMessageReceived += record;
        try
        {
            // The dispatcher service is fetched before the callback setup; a warning on this
            // thread then reaches the engine log at once, with its category and number.
            ServiceRegistry.Get<ThreadDispatcherService>();
            UnityCallbackSetup.Setup();
            Log.Warning(LogCategory.CORE, 2, "main thread");
            Thread worker = new Thread(() => Log.Error(LogCategory.UI, "worker thread"));
            worker.Start();
            // Join makes sure the worker's Log.Error call has returned before the check, so the
            // missing line shows the message waits for the frame loop, not for the thread.
            worker.Join();
            Assert.Equal(new[] { "Warning [CORE 2] main thread" }, lines);

            // One frame on this thread delivers the worker's error after the warning, tagged DT.
            PlayerLoop.RunFrame();
            Assert.Equal(new[] { "Warning [CORE 2] main thread", "Error [DT] [UI] worker thread" }, lines);
        }
        finally
        {
            // Removed in finally so the handler does not record log lines in later tests, even
            // when an assertion fails.
            Application.logMessageReceived -= record;
        }
    }
}
