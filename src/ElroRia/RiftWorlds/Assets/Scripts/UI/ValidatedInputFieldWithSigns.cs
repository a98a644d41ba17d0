/*
 * Lowers the lowest accepted character code from 48 to 32, admitting the space and ASCII symbols.
 */
using UnityEngine;

using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI
{
    public class ValidatedInputFieldWithSigns : ValidatedInputField
    {
        protected override int ASCIMinRange { get { return 32; } set { } }
    }
}
