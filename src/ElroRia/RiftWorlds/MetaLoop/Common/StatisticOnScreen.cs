/*
 * Shows average FPS and allocated memory from the required GrafanaMetrics component. The text is
 * reformatted every frame, but the snapshot it reads changes only about once a second.
 */
using System;

using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    [RequireComponent(typeof(GrafanaMetrics))]
    public class StatisticOnScreen : MonoBehaviour
    {
        private GrafanaMetrics metrics;

        [SerializeField]
        private ScreenStatistic screenStatisticComponent;

        private void Awake()
        {
            DontDestroyOnLoad(this);
            metrics = GetComponent<GrafanaMetrics>();

            RectTransform screenStatisticTransform = screenStatisticComponent.transform.GetComponent<RectTransform>();
            screenStatisticTransform.anchoredPosition = new Vector2(0.0f, 0.0f);
        }

        private void Update()
        {
            // For example, Fps 59.96 and Memory 123.4567 print as FPS (Average)= 60.0 and Mem =
            // 123.457 MB on two lines.
            screenStatisticComponent.UpdateStatisticInfoOnScreen(
                    String.Format("FPS (Average)= {0:F1}\nMem = {1:F3} MB", 
                    metrics.Snapshot.Fps, 
                    metrics.Snapshot.Memory)
            );
        }
    }
}
