/*
 * When it wakes, fills the ViewGroup on the same object with the child BaseUI components found up
 * to MaxSearchDepth.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.UI.Layout.impl
{
    [RequireComponent(typeof(ViewGroup))]
    public class ViewGroupContentCollector : BaseUI
    {
        [SerializeField]
        private int MaxSearchDepth = 1;


        protected override void Awake()
        {
            base.Awake();

            this.CollectViews();
        }

        /// <summary>
        /// Calling this again appends the found views again, since AddView keeps duplicates.
        /// </summary>
        public void CollectViews()
        {
            ViewGroup viewGroup = this.GetComponent<ViewGroup>();
            List<BaseUI> childUIComponents = this.GetUIComponents<BaseUI>(this.MaxSearchDepth);
            viewGroup.AddViews(childUIComponents);
        }
    }
}
