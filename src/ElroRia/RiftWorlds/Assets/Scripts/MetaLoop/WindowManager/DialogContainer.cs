/*
 * Pairs a dialog component with its prefab GameObject; the constructor sets both, and both fields
 * remain publicly writable.
 */
using ElroRia.RiftWorlds.MetaLoop.WM;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager
{
    public class DialogContainer
    {
        public BaseDialog BaseDialog;

        public GameObject Prefab;
        
        public DialogContainer(BaseDialog dialog, GameObject prefab)
        {
            BaseDialog = dialog;
            Prefab = prefab;
        }
    }
}
