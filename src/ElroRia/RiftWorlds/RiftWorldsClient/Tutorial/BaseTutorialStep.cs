using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial
{
    /// <summary>
    /// A tutorial step, or a group of steps that a tutorial is: its group, where it stands and what it does
    /// on the tutorial's hooks. A step made with a parent joins the parent's steps.
    /// </summary>
    public abstract class BaseTutorialStep
    {
        protected BaseTutorialStep(TutorialGroups group, BaseTutorialStep parent)
        {
            Group = group;
            if (parent != null)
            {
                parent.ChildAdded(this);
            }
        }

        public TutorialGroups Group { get; private set; }

        public TutorialStepStates State { get; protected set; }

        public bool IsFinished
        {
            get { return State == TutorialStepStates.Completed; }
        }

        /// <summary>
        /// The steps a group holds; a single step is one.
        /// </summary>
        public virtual int StepCount
        {
            get { return 1; }
        }

        public abstract void Process();

        /// <summary>
        /// Acts on a hook before any other step may; true when it did.
        /// </summary>
        public abstract bool HandleExclusiveHook(TutorialHooks tutorialHook);

        /// <summary>
        /// Acts on a hook; true when it did.
        /// </summary>
        public abstract bool HandleHook(TutorialHooks tutorialHook);

        public virtual void Reset()
        {
            State = TutorialStepStates.Pending;
        }

        protected virtual void ChildAdded(BaseTutorialStep newChild)
        {
        }
    }
}
