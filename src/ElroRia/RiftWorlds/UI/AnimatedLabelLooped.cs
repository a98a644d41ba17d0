/*
 * Repeatedly types out the text the label had at Awake, one character per letterPauseDuration,
 * then clears it and starts over after the last character. The loop runs only while the object is
 * enabled: OnEnable starts it unless isRunning is set, and OnDisable stops all coroutines and
 * clears the flag.
 */
using UnityEngine;
using System.Collections;

namespace ElroRia.RiftWorlds.UI
{
    public class AnimatedLabelLooped : BaseLabel
    {
        private bool isRunning;
        private string currentText;

        [SerializeField]
        private float letterPauseDuration = 0.2f;

        protected override void Awake()
        {
            base.Awake();
            // The text is captured once here, and the loop always types this value.
            currentText = label.text;
        }

        private void OnEnable()
        {
            if (!isRunning)
            {
                isRunning = true;
                StartCoroutine(WriteText());
            }
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            isRunning = false;
            StopAllCoroutines();
        }

        private IEnumerator WriteText()
        {
            // Empty text ends the coroutine at once, but isRunning stays true until OnDisable.
            if (string.IsNullOrEmpty(currentText))
            {
                yield break;
            }

            while (true)
            {
                label.text = string.Empty;
                int charIndex = 0;

                while (charIndex < currentText.Length)
                {
                    label.text += currentText[charIndex];
                    yield return new WaitForSeconds(letterPauseDuration);
                    charIndex++;
                }
            }
        }
    }
}
