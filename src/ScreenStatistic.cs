/*
 * Replaces a serialized UI Text's contents with each string passed in; TestingInformation and
 * StatisticOnScreen both write through it.
 */
using ElroRia.RiftWorlds.UI;

using UnityEngine;
using UnityEngine.UI;

public class ScreenStatistic : MonoBehaviour
{
    [SerializeField]
    private Text statisticsText;

    public void UpdateStatisticInfoOnScreen(string infoText)
    {
        statisticsText.text = infoText;
    }

}
