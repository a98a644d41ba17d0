// Stand-in for the React behaviour-tree package: React.AI.StateSpace, the states a MarkovModel tracks.
namespace React.AI
{
    /// <summary>
    /// The states a MarkovModel tracks. The game names none of them, so they are plain numbered states.
    /// </summary>
    public enum StateSpace
    {
        State0,
        State1,
        State2,
        State3
    }
}
