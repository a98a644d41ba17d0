using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups
{
    /// <summary>
    /// Non-generic base, so callers can hold and control groups of any context type through one
    /// type.
    /// </summary>
    public abstract class AbstractTooltipGroup
    {
        /// <summary>
        /// Dispatched before a tooltip has finished animating in.
        /// </summary>
        public Signal OnTooltipShowStart { get; private set; }

        /// <summary>
        /// Dispatched after a tooltip has finished animating in.
        /// </summary>
        public Signal OnTooltipShown { get; private set; }

        /// <summary>
        /// Dispatched before a tooltip has finished animating out.
        /// </summary>
        public Signal OnTooltipHideStart { get; private set; }

        /// <summary>
        /// Dispatched after a tooltip has finished animating out.
        /// </summary>
        public Signal OnTooltipHidden { get; private set; }

        /// <summary>
        /// All four signals exist from construction, so listeners can be added before registering.
        /// </summary>
        protected AbstractTooltipGroup()
        {
            OnTooltipShowStart = new Signal();
            OnTooltipShown = new Signal();
            OnTooltipHideStart = new Signal();
            OnTooltipHidden = new Signal();
        }

        /// <summary>
        /// Hides all visible tooltips in this group.
        /// </summary>
        public abstract void HideTooltips(bool instant);

        /// <summary>
        /// Removes all registered elements. If these elements were already visible, they will remain,
        /// but will no longer respond to triggers.
        /// </summary>
        public abstract void ClearElements();

        /// <summary>
        /// Finds all elements in given parent of type ITooltipElement and adds them.
        /// </summary>
        public abstract void AddElementsInParent(UnityEngine.Transform parent);

        /// <summary>
        /// Hides all elements for components that are children of the given transform.
        /// </summary>
        public abstract void HideTooltipsFromParent(UnityEngine.Transform parent);

        /// <summary>
        /// Hides all tooltips and disposes themselves.
        /// This ensures all active triggers are released/reset.
        /// </summary>
        public abstract void Dispose();

        /// <summary>
        /// Enables reaction to triggers.
        /// </summary>
        public abstract void Register();

        /// <summary>
        /// Disables reaction to triggers.
        /// </summary>
        public abstract void UnRegister();
    }
}
