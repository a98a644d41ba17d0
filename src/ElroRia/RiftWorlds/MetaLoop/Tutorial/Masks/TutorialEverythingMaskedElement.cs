/*
 * A mask element that reports no objects to mask. It implements only ITutorialMaskedElement and
 * has no pointer position calculation.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks
{
    public class TutorialEverythingMaskedElement : ITutorialMaskedElement
    {
        public TutorialEverythingMaskedElement()
        {
                
        }
        public List<GameObject> GetElementsToMask()
        {
            return new List<GameObject>();
        }
    }
}
