/*
 * Filters typed characters to the inclusive code range from ASCIMinRange to ASCIMaxRange. The
 * defaults are 48 to 127, so the space (32) is rejected and '0' (48) and 'A' (65) pass. A rejected
 * character is replaced with character 0 before base validation runs.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.UI
{
    public class ValidatedInputField : BaseInputField
    {
        /// <summary>
        /// The setters are empty. Subclasses change the range by overriding the getters.
        /// </summary>
        protected virtual int ASCIMinRange { get { return 48; } set { } }
        protected virtual int ASCIMaxRange { get { return 127; } set { } }

        protected override char ValidateInput(string text, int charindex, char addedchar)
        {
            if (!IsASCII(addedchar))
            {
                // Character 0 is passed on in place of the typed character.
                addedchar = (char)0;
            }
            return base.ValidateInput(text, charindex, addedchar);
        }

        private bool IsASCII(char value)
        {
            return  value <= ASCIMaxRange && 
                    value >= ASCIMinRange;
        }
    }
}
