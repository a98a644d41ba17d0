/*
 * Holds one PathLineController for each added path, so several paths can be shown at once and
 * cleared together. UpdateCameraPositions points Vectrosity at the active camera and then redraws
 * every line with it.
 */
using System.Collections.Generic;
using UnityEngine;
using Vectrosity;
using ElroRia.RiftWorlds.CoreLoop.Camera;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.PathVisualization
{
	public class PathVisualizationController 
	{
		private List<PathLineController> currentPathLineControllers;
		
		public PathVisualizationController()
		{
			currentPathLineControllers = new List<PathLineController>();
		}
		
		public void AddPathLine(Vector3 source, Vector3 destination, Color color)
		{
			// A fresh controller for each path means its ShowPath clearing step cannot erase the
			// other paths.
			var pathLineController = new PathLineController();
			pathLineController.ShowPath(source, destination, color);
			
			currentPathLineControllers.Add(pathLineController);
		}
		
		public void RemoveAllPathLines()
		{
			int controllersCount = currentPathLineControllers.Count;
			for (int i = 0; i < controllersCount; i++)
			{
				currentPathLineControllers[i].HidePath();
			}
			
			// Clearing after hiding drops the controllers once their lines are destroyed, so a
			// later update redraws nothing.
			currentPathLineControllers.Clear();
		}
		
		public void UpdateCameraPositions()
		{
			// The camera is set first so that the redraws below use the currently active camera.
			VectorLine.SetCamera3D(
				CameraGameObjectProvider.Instance.ActiveCamera.Camera
			);
			
			int controllersCount = currentPathLineControllers.Count;
			for (int i = 0; i < controllersCount; i++)
			{
				currentPathLineControllers[i].UpdateCameraPosition();
			}
		}
	}
}
