/*
 * Switches a currency icon between its hard and soft currency child images; each Show method
 * leaves exactly one of them visible, or neither. The images are found in Awake, so the Show
 * methods need Awake to have run.
 */
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Shop
{
    public class CurrencyIcon : BaseUI
    {
        private Image hardCurrencyImage;
        private Image softCurrencyImage;

        /// <summary>
        /// The children must be named hardcurrency and softcurrency directly under this object.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            hardCurrencyImage = GetUIComponent<Image>("hardcurrency");
            softCurrencyImage = GetUIComponent<Image>("softcurrency");
        }

        public void ShowHardCurrency()
        {
            hardCurrencyImage.gameObject.SetActive(true);
            softCurrencyImage.gameObject.SetActive(false);
        }

        public void ShowSoftCurrency()
        {
            hardCurrencyImage.gameObject.SetActive(false);
            softCurrencyImage.gameObject.SetActive(true);
        }
        

        public void ShowNone()
        {
            hardCurrencyImage.gameObject.SetActive(false);
            softCurrencyImage.gameObject.SetActive(false);
        }
    }
}
