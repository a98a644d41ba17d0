/*
 * Types its text out one character at a time, pausing letterPauseDuration after each; null or
 * empty text is set at once.
 */
using UnityEngine;
using System.Collections;

namespace ElroRia.RiftWorlds.UI
{
    public class AnimatedLabel : BaseLabel
    {
        [SerializeField]
        private float letterPauseDuration = 0.2f;

        protected override void SetText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                base.SetText(text);
                return;
            }

            StartCoroutine(WriteText(text));
        }

        private IEnumerator WriteText(string text)
        {
            label.text = string.Empty;
            int charIndex = 0;

            // Example: "Hi" at 0.2 s shows "H" at once and "Hi" after 0.2 s; the coroutine ends
            // after 0.4 s.
            while (charIndex < text.Length)
            {
                label.text += text[charIndex];
                yield return new WaitForSeconds(letterPauseDuration);
                charIndex++;
            }
        }
    }
}
