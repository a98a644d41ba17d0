/*
 * One second after Start, gathers mapping data with a ReflectionDataGrabber and prints it.
 */
using ElroRia.RiftWorlds.Communication.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Unity
{
    public class PrintSignalMapping : MonoBehaviour
    {
        private void Start()
        {
            // Invoke finds the method by its name string, so renaming DisplayMappingData must
            // update this string.
            Invoke("DisplayMappingData", 1f);
        }

        private void DisplayMappingData()
        {
            ReflectionDataGrabber dataGrabber = new ReflectionDataGrabber();
            dataGrabber.GatherMappingData();
            dataGrabber.PrintMappings();
        }
    }
}
