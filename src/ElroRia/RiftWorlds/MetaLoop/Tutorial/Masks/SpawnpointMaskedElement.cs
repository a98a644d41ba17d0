/*
 * Masks a point in the 3D drop scene rather than a UI object. The position is computed through the
 * camera named in the constructor.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks
{
    public class SpawnpointMaskedElement : WorldObjectMaskedElement
    {
        public SpawnpointMaskedElement()
            : base(string.Empty)
        {
            CameraName = "DropCameraCamera";
        }

        public override List<GameObject> GetElementsToMask()
        {
            // Each call creates a new empty GameObject at a fixed world position and returns it as
            // the only element.
            GameObject go = new GameObject();
            go.transform.position = new Vector3(-180, -7, -26);
            var testGameObjects = new List<GameObject>
            {
                go
            };

            return testGameObjects;
        }
    }
}
