/*
 * Masks exactly the UI object found at the given path in the current dialog or popup, returned as
 * a one-element list.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks
{
    public class SimpleUIMaskedElement : UIMaskedElement
    {
        public SimpleUIMaskedElement(string path) :
            base(path)
        {
        }

        public override List<GameObject> GetElementsToMask()
        {
            List<GameObject> result = new List<GameObject>();

            Transform elementAtPath = GetElementAtPath();
            result.Add(elementAtPath.gameObject);

            return result;
        }
    }
}
