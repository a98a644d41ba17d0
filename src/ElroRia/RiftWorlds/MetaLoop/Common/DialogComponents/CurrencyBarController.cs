/*
 * Holds the five currency bar variants under one parent and keeps at most one of them visible.
 * Awake maps each CurrencyBars style to its child bar by name and hides them all. Configure turns
 * on the bar for the requested style. Register and UnRegister pass through to every bar, whether
 * shown or hidden.
 */
using ElroRia.RiftWorlds.MetaLoop.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents
{
    /// <summary>
    /// Class is responsible for controlling type of <see cref="CurrencyBar"/>.
    /// </summary>
    public class CurrencyBarController : ElroRia.RiftWorlds.UI.BaseUI, IDialogComponent
    {
        private Dictionary<CurrencyBars, CurrencyBar> currencyBars;

        protected override void Awake()
        {
            base.Awake();
            currencyBars = new Dictionary<CurrencyBars, CurrencyBar>()
            {
                {CurrencyBars.PvELong, GetUIComponent<CurrencyBar>("CurrencyBarPvELong")},
                {CurrencyBars.PvEShort, GetUIComponent<CurrencyBar>("CurrencyBarPvEShort")},
                {CurrencyBars.SCShort, GetUIComponent<CurrencyBar>("CurrencyBarSCShort")},
                {CurrencyBars.Shop, GetUIComponent<CurrencyBar>("CurrencyBarShopLong")},
                {CurrencyBars.PvPLong, GetUIComponent<CurrencyBar>("CurrencyBarPvPLong")}
            };

            // Hidden directly on the GameObject, which agrees with each bar's cached flag starting
            // false.
            foreach (var currencyBar in currencyBars)
            {
                currencyBar.Value.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Activates required <see cref="CurrencyBar"/> and deactivates others.
        /// </summary>
        /// <param name="style">Type of the visualization - PvELong, PvEShort, SCShort</param>
        public void Configure(CurrencyBars style, bool allowInteraction = true)
        {
            // For example, Configure(Shop) shows CurrencyBarShopLong and hides the other four. A
            // style with no entry leaves every bar hidden. Interaction is applied to all bars,
            // including hidden ones, so a bar shown later already has the same setting.
            foreach (var currencyBar in currencyBars)
            {
                var bar = currencyBar.Value;
                bar.SetActive(currencyBar.Key == style);
                bar.SetEnableInteraction(allowInteraction);
            }
        }

        public void Reset()
        {
        }

        public void Register()
        {
            foreach (var currencyBar in currencyBars)
            {
                currencyBar.Value.Register();
            }
        }

        /// <summary>
        /// Unregisters components for it not to listen for input
        /// </summary>
        public void UnRegister()
        {
            foreach (var currencyBar in currencyBars)
            {
                currencyBar.Value.UnRegister();
            }
        }
    }
}
