/*
 * A component that holds a uGUI Text, a TextMeshPro text field, a character count and a test
 * string. Because of ExecuteInEditMode, Awake also runs in the editor, and there it removes the
 * component.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    [ExecuteInEditMode]
    public class TextTestComponent : MonoBehaviour
    {
        public Text textField;
        public TMPro.TextMeshProUGUI tmpTextField;

        public int loremIpsumCharCount = 100;
        public string testText = "Loremipsu1mdolorsit2amet,cons3ectetuera4dipiscing5elitAenea6ncommodol7igulaeget8dolor.Aen9eanmLorem0Loremipsu1mdolorsit2amet,cons3ectetuera4dipiscing5elitAenea6ncommodol7igulaeget8dolor.Aen9eanmLorem0Loremipsu1mdolorsit2amet,cons3ectetuera4dipiscing5elitAenea6ncommodol7igulaeget8dolor.Aen9eanmLorem0";

        public void Awake()
        {
            // Removes only this component. The GameObject and its text components are left in
            // place.
            Destroy(this);
        }
    }
}
