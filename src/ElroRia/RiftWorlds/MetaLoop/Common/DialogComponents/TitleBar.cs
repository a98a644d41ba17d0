using System.Collections.Generic;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents
{
    /// <summary>
    /// The shared title of a dialog: the title in its child "Title" and, in its child "Icon", the
    /// icon of the dialog's kind from the icons set on the prefab.
    /// </summary>
    public class TitleBar : BaseUI, IDialogComponent
    {
        [SerializeField]
        private List<TitleIcon> icons = new List<TitleIcon>();

        private BaseLabel titleLabel;
        private Image iconImage;

        protected override void Awake()
        {
            base.Awake();
            titleLabel = GetUIComponent<BaseLabel>("Title");
            iconImage = GetUIComponent<Image>("Icon");
        }

        /// <summary>
        /// title is a text id; a text that is no id shows as it is. An icon without a sprite, such
        /// as None, hides the icon.
        /// </summary>
        public void Configure(string title, TitleIcons icon)
        {
            titleLabel.SetLabel(title);
            SetIcon(GetIconSprite(icon));
        }

        /// <summary>
        /// A dialog that does not configure the bar shows no title of the dialog before it.
        /// </summary>
        public void Reset()
        {
            titleLabel.SetLabel(string.Empty);
            SetIcon(null);
        }

        public void Register()
        {
        }

        public void UnRegister()
        {
        }

        private void SetIcon(Sprite sprite)
        {
            iconImage.sprite = sprite;
            iconImage.gameObject.SetActive(sprite != null);
        }

        private Sprite GetIconSprite(TitleIcons iconTag)
        {
            for (int i = 0; i < icons.Count; i++)
            {
                if (icons[i].IconTag == iconTag)
                {
                    return icons[i].Icon;
                }
            }
            return null;
        }
    }
}
