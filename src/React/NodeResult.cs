namespace React
{
    public enum NodeResult
    {
        /// <summary>
        /// Evaluation of this node should continue.
        /// </summary>
        Continue,

        /// <summary>
        /// Evaluation of this node should stop.
        /// This node should be considered "failed."
        /// </summary>
        Failure,

        /// <summary>
        /// Evaluation of this node should stop.
        /// This node should be considered "succeeded."
        /// </summary>
        Success,

        /// <summary>
        /// Evaluation of this node should stop.
        /// The evaluation return value for this node is not yet known - we
        /// must wait before continuing.
        /// For example, a node which triggers an animation, and assumes
        /// success or failure when the animation is completed, might use this.
        /// </summary>
        Waiting
    }
}
