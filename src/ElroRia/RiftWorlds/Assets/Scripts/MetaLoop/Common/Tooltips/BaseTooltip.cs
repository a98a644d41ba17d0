/*
 * Base for tooltip views bound to one context type. SetContext stores the context and redraws the
 * view at once through UpdateViewWithContext, while subclasses decide how Show and Hide animate
 * and when their callback runs.
 */
using System;

using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips
{
    public abstract class BaseTooltip<TTooltipContext>: BaseUI
    {
        public TTooltipContext Context { get; private set; }

        public void SetContext(TTooltipContext context)
        {
            Context = context;
            UpdateViewWithContext(context);
        }

        protected abstract void UpdateViewWithContext(TTooltipContext tooltipContext);

        public abstract void Show(bool instant, Action onTooltipEntered);

        public abstract void Hide(bool instant, Action onTooltipEntered);
    }
}
