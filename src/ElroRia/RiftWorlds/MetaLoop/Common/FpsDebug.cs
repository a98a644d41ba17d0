using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    /// <summary>
    /// Debug overlay that shows the frames per second, counted over each half second of real time.
    /// </summary>
    public class FpsDebug : MonoBehaviour
    {
        private const float MeasureInterval = 0.5f;

        [SerializeField]
        private Text fpsText;

        private int frames;
        private float elapsed;

        private void Update()
        {
            frames++;
            elapsed += Time.unscaledDeltaTime;
            if (elapsed >= MeasureInterval)
            {
                fpsText.text = string.Format("FPS = {0:F1}", frames / elapsed);
                frames = 0;
                elapsed = 0f;
            }
        }
    }
}
