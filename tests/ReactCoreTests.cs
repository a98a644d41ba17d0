/*
 * Checks a behaviour-tree runtime by building small trees from test doubles and ticking them,
 * either by hand or through the player loop. Tally records strings, and Function_Tally_Add
 * forwards its entry field to that component. Doorbell answers ring events, and
 * RecvEvent_Doorbell_OnRing hands received events to it. Step continues for a set number of ticks
 * and then ends. Branch fills a branch node with children, and Tick collects the result of each
 * Execute call. Each test instance resets shared game state first, so trees and events from one
 * test cannot reach another.
 */
using System.Collections.Generic;
using React;
using UnityEngine;
using Xunit;
using static React.NodeResult;

/// <summary>
/// A component the test trees call: it keeps what it was given.
/// </summary>
public class Tally : MonoBehaviour
{
    /// <summary>
    /// Keeps every string passed to Add in call order, so tests can compare the whole sequence at
    /// once.
    /// </summary>
    public readonly List<string> Entries = new List<string>();

    public void Add(string entry)
    {
        Entries.Add(entry);
    }
}

[System.Serializable]
public class Function_Tally_Add : Function<Tally>
{
    [ReactVar(false)]
    public string entry;

    protected override void ExecuteFunction()
    {
        // Each run of this node appends one copy of entry to the Tally that ReflectedObject refers
        // to.
        ReflectedObject.Add(entry);
    }
}

public class RingEvent : ReactEvent
{
    public int Loudness;
}

/// <summary>
/// Answers a ring loud enough with Success, a softer one with Continue.
/// </summary>
public class Doorbell : MonoBehaviour
{
    public readonly List<int> Rings = new List<int>();

    public NodeResult OnRing(RingEvent ring)
    {
        Rings.Add(ring.Loudness);
        // Loudness 2 or more ends the wait; for example, 1 gives Continue and 2 gives Success.
        return ring.Loudness >= 2 ? Success : Continue;
    }
}

public class RecvEvent_Doorbell_OnRing : RecvEvent<Doorbell, RingEvent>
{
    protected override NodeResult DispatchEvent(ReactEvent ev)
    {
        // The cast assumes every event dispatched here is a RingEvent; any other event type would
        // throw InvalidCastException.
        return ReflectedObject.OnRing((RingEvent)ev);
    }
}

/// <summary>
/// Runs for a number of ticks, then succeeds or fails.
/// </summary>
public class Step : BaseNode
{
    private readonly int ticks;
    private readonly bool succeed;
    /// <summary>
    /// Counts the executions since the last Reset.
    /// </summary>
    private int ticked;

    public Step(int ticks, bool succeed)
    {
        this.ticks = ticks;
        this.succeed = succeed;
    }

    public override void Reset()
    {
        // Clearing the counter lets a parent restart the step from the beginning; without it, a
        // restarted step would finish on its next tick.
        ticked = 0;
    }

    protected override NodeResult ExecuteRunning()
    {
        // The comparison uses the value before the increment. Step(1, …) answers Continue on its
        // first tick and finishes on its second, while Step(0, …) finishes on its first tick.
        // After finishing, it keeps returning the same result until Reset.
        if (ticked++ < ticks)
        {
            return Continue;
        }
        return succeed ? Success : Failure;
    }
}

public class ReactCoreTests
{
    public ReactCoreTests()
    {
        // xUnit builds a new instance for every test, so this reset runs before each test.
        FreshGame.Reset();
    }

    private static T Branch<T>(T branch, params BaseNode[] children) where T : BranchNode
    {
        // Children are appended in the order given, which is the order the branch visits them.
        branch.children.AddRange(children);
        return branch;
    }

    private static NodeResult[] Tick(BaseNode node, int times)
    {
        NodeResult[] results = new NodeResult[times];
        for (int i = 0; i < times; i++)
        {
            // Each Execute call is one tick, and results[i] holds the answer of tick i + 1.
            results[i] = node.Execute();
        }
        return results;
    }

    [Fact]
    public void AReactorRunsItsAssetTreeOverFramesAndStartsItOver()
    {
        GameObject hero = new GameObject("Hero");
        Tally tally = hero.AddComponent<Tally>();
        hero.AddComponent<Reactor>().ReactAsset = Resources.Load<ReactAsset>("React/Tests/TallyTree");

        // The first tick comes after the reactor's stagger (under 0.15 s): the function ran, the wait waits.
        PlayerLoop.RunFor(0.2f);
        Assert.Equal(new[] { "start" }, tally.Entries);

        // The wait ends, the selector falls through the failing check to the fallback, and the tree restarts.
        PlayerLoop.RunFor(0.6f);
        Assert.Equal(new[] { "start", "fallback", "start" }, tally.Entries);
        // Running the reactor leaves a Blackboard component on the same GameObject.
        Assert.NotNull(hero.GetComponent<Blackboard>());
    }

    [Fact]
    public void AParallelEndsByItsPolicyAndResetsTheChildrenStillRunning()
    {
        // Step(1, true) succeeds on tick 2 but Step(3, true) only on tick 4, so this policy
        // answers Continue until the last child succeeds.
        Parallel all = Branch(new Parallel { policy = ParallelPolicy.FailIfOneFails }, new Step(1, true), new Step(3, true));
        Assert.Equal(new[] { Continue, Continue, Continue, Success }, Tick(all, 4));

        Parallel failing = Branch(new Parallel { policy = ParallelPolicy.FailIfOneFails }, new Step(3, true), new Step(1, false));
        // Step(1, false) fails on tick 2 and ends the parallel. On tick 3 both children start
        // over, so the reset reaches the still-running Step(3, true) too, and the failing step
        // fails again on tick 4.
        Assert.Equal(new[] { Continue, Failure, Continue, Failure }, Tick(failing, 4));

        Parallel any = Branch(new Parallel { policy = ParallelPolicy.SucceedIfOneSucceeds }, new Step(0, false), new Step(2, true));
        // One child failing on tick 1 does not end this policy; Step(2, true) succeeds on tick 3
        // and brings Success.
        Assert.Equal(new[] { Continue, Continue, Success }, Tick(any, 3));

        Parallel none = Branch(new Parallel { policy = ParallelPolicy.SucceedIfOneSucceeds }, new Step(0, false), new Step(1, false));
        // With both children failed by tick 2 and none succeeded, this policy answers Failure.
        Assert.Equal(new[] { Continue, Failure }, Tick(none, 2));
    }

    [Fact]
    public void ARepeatRunsItsRoundsOneAfterAnotherUntilOneFails()
    {
        Repeat thrice = Branch(new Repeat { count = 3 }, new Step(1, true));
        // Each round of Step(1, true) takes two ticks. The first two rounds end in Continue, and
        // the third ends the repeat with Success on tick 6.
        Assert.Equal(new[] { Continue, Continue, Continue, Continue, Continue, Success }, Tick(thrice, 6));

        Repeat forever = Branch(new Repeat(), Branch(new Inverter(), new Step(0, false)));
        // With no count set, the inverted failure succeeds every tick, and the repeat keeps
        // answering Continue.
        Assert.Equal(new[] { Continue, Continue, Continue }, Tick(forever, 3));

        Repeat failing = Branch(new Repeat(), Branch(new Inverter(), new Step(0, true)));
        // An inverted success is a failure, which ends the repeat on its very first tick.
        Assert.Equal(new[] { Failure }, Tick(failing, 1));
    }

    [Fact]
    public void ARecvEventWaitsForItsEventsFromItsFirstTickUntilOneEndsIt()
    {
        GameObject go = new GameObject("Door");
        Doorbell bell = go.AddComponent<Doorbell>();
        Root root = Branch(new Root(), new RecvEvent_Doorbell_OnRing());
        root.LocalReactor = go.AddComponent<Reactor>();

        // This ring is sent before the receiver's first tick and is never recorded, because the
        // receiver only hears events from its first tick onward.
        ReactEvent.Send(new RingEvent { Loudness = 5 });
        Assert.Equal(Waiting, root.Execute());
        ReactEvent.Send(new RingEvent { Loudness = 1 });
        // Loudness 1 makes OnRing answer Continue, so the root still reports Waiting.
        Assert.Equal(Waiting, root.Execute());
        ReactEvent.Send(new RingEvent { Loudness = 2 });
        Assert.Equal(Success, root.Execute());
        // Sent after the receiver ended with Success, this ring never reaches the doorbell, so
        // Rings stays { 1, 2 }.
        ReactEvent.Send(new RingEvent { Loudness = 3 });

        Assert.Equal(new[] { 1, 2 }, bell.Rings);
        // The lookup finds the Doorbell on the GameObject of the root's LocalReactor.
        Assert.Equal(new[] { bell }, root.GetComponentsByReflectedType<Doorbell>());
    }
}
