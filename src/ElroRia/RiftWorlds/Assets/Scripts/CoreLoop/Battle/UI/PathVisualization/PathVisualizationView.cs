/*
 * Creates the path-line controller in Awake and exposes it to the mediator, then asks it every
 * frame to update for the camera position.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.PathVisualization
{
    public class PathVisualizationView : MonoBehaviour
    {
        public PathVisualizationController PathVisualizationController;

        protected void Awake()
        {
            PathVisualizationController = new PathVisualizationController();
        }

        private void Update()
        {
            PathVisualizationController.UpdateCameraPositions();
        }
    }
}
