/*
 * Marks only the item whose Id matches as selected and clears every other item in the list.
 */
using System.Collections.Generic;

public static class RadioButtonSelection
{
    public static void Select<T>(IList<T> selectables, long id) where T : ISelectable
    {
        for (int i = 0; i < selectables.Count; ++i)
        {
            T selectable = selectables[i];
            selectable.SetSelected(selectable.Id == id);
        }
    }
}
