/*
 * Holds a list of battlefield configurations and switches which one is active by index, recording
 * that index as the default.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleFieldConfigurationList : MonoBehaviour
{
    public List<BattleFieldConfiguration> configurations = new List<BattleFieldConfiguration>();

    public int DefaultConfigurationIndex = 0;

    public void Activate(int configIndex)
    {
        // Set to -1 while switching, so an out-of-range index makes the list lookup throw and
        // leaves -1 with every configuration inactive.
        DefaultConfigurationIndex = -1;
        for (int i = 0; i < configurations.Count; i++)
        {
            configurations[i].gameObject.SetActive(false);
        }

        var conf = configurations[configIndex];
        conf.gameObject.SetActive(true);
        DefaultConfigurationIndex = configIndex;
    }

    public BattleFieldConfiguration GetConfiguration(int index)
    {
        return configurations[index];
    }
}
