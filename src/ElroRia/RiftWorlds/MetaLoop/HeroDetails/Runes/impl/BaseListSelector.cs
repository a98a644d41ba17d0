/*
 * Holds a read-only list and one selected index. It fires OnElementSelected with the selected
 * element each time the index changes. Writing the same index again fires nothing. An index
 * outside the list, including -1, reads back as the default value. SetData resets the index to -1
 * and then sets it to 0, so loading data always fires the event. This holds even if the index was
 * already 0.
 */
using System;

using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;

using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;

using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.impl
{
    public class BaseListSelector<TDataType> : IListSelector<TDataType>
    {
        public GenericAction<TDataType> OnElementSelected { get; set; }

        public TDataType SelectedElement
        {
            get
            {
                // This covers -1 from a failed lookup, an empty list, and an index left past the
                // end after the data shrank.
                if(this.selectedIndex >= 0 && this.selectedIndex < this.data.Count)
                {
                    return this.data[this.selectedIndex];
                }
                return default(TDataType);
            }
            set 
            {
                // An element that is not in the list gives -1, so SelectedElement reads as the
                // default value.
                this.SelectedIndex = GetIndexOfElement(value);
            }
        }

        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                if(value != this.selectedIndex)
                {
                    this.selectedIndex = value;
                    this.OnElementSelected.Fire(this.SelectedElement);
                }
            }
        }

        protected IReadyOnlyList<TDataType> data;

        private int selectedIndex;

        public virtual void SetData(IReadyOnlyList<TDataType> data, TDataType selectedElement)
        {
            this.SetData(data);
            // This can fire twice. With the element at index 2, the first event is for element 0,
            // from SetData, and the second is for element 2.
            this.SelectedIndex = GetIndexOfElement(selectedElement);
        }

        public virtual void SetData(IReadyOnlyList<TDataType> data)
        {
            this.data = data;
            // The private field is written directly, without an event, so the following write of 0
            // always counts as a change.
            this.selectedIndex = -1;
            this.SelectedIndex = 0;
        }

        protected int GetIndexOfElement(TDataType elementToFind)
        {
            for (int i = 0; i < data.Count; i++)
            {
                // The first match wins, so with duplicates the earliest index is selected.
                if (data[i].Equals(elementToFind))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
