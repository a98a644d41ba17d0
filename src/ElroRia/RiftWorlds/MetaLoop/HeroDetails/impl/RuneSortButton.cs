/*
 * Relays presses of the required BaseButton on the same object as an OnPressed event that carries
 * the sort category set in the inspector. The listener is added in OnEnable and removed in
 * OnDisable, so a disabled button raises nothing and enabling it again does not register the
 * listener twice.
 */
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.impl
{
    [RequireComponent(typeof(BaseButton))]
    public class RuneSortButton : MonoBehaviour
    {
        [SerializeField]
        RuneSortCategories sortCategory;

        BaseButton button;
        public GenericAction<RuneSortCategories> OnPressed;

        public RuneSortCategories SortCategory
        {
            get { return sortCategory; }
        }

        void Awake()
        {
            button = GetComponent<BaseButton>();
        }

        void OnEnable()
        {
            button.AddPressedListener(OnButtonPressed);
        }

        void OnDisable()
        {
            button.RemovePressedListener(OnButtonPressed);
        }

        void OnButtonPressed()
        {
           GenericEventHandlerHelper.Fire(OnPressed, sortCategory);
        }
    }
}
