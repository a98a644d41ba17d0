/*
 * Draws a navmesh path between two points as Vectrosity line segments, one for each pair of
 * consecutive path corners. It keeps the segments so they can be redrawn or destroyed later.
 * ShowPath first clears the previous path, so one instance shows at most one path.
 */
using System.Collections.Generic;
using UnityEngine;
using Vectrosity;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.PathVisualization
{
	public class PathLineController 
	{
		private List<VectorLine> currentPathLines;
			
		public PathLineController()
		{
			currentPathLines = new List<VectorLine>();
		}
		
		public void ShowPath(Vector3 source, Vector3 destination, Color color)
		{
			HidePath();

			NavMeshPath path = GetCalculatedPath(source, destination);
			// When the calculation fails or returns no corners, nothing is drawn, and the old
			// lines are already gone.
			if (path == null || path.corners.Length == 0)
				return;

			Vector3[] corners = path.corners;
			// Starting at 1 pairs each corner with the one before it, so n corners give n-1
			// segments and a single corner draws nothing.
			for (int i = 1, length = corners.Length; i < length; i++)
			{
				CreateVectorLine(corners[i - 1], corners[i], color);
			}
		}

		public void HidePath()
		{
			VectorLine.Destroy(currentPathLines);
			currentPathLines.Clear();
		}

		/// <summary>
		/// Redraws every segment; the visualization controller calls this after setting the
		/// Vectrosity camera.
		/// </summary>
		public void UpdateCameraPosition()
		{
			int lineCount = currentPathLines.Count;
			for (int i = 0; i < lineCount; i++)
			{
				currentPathLines[i].Draw();
			}
		}

		private NavMeshPath GetCalculatedPath(Vector3 source, Vector3 destination)
		{
			NavMeshPath path = new NavMeshPath();
			// Returns null when CalculatePath reports failure, which ShowPath treats the same as
			// an empty path.
			if (NavMesh.CalculatePath(source, destination, 1, path))
				return path;
				
			
			return null;
		}

		private void CreateVectorLine(Vector3 from, Vector3 to, Color color)
		{
			VectorLine line = new VectorLine("VectorLine", new List<Vector3>(), 2f);
			line.color = color;
			line.points3.Add(from);
			line.points3.Add(to);
			line.Draw();
			line.rectTransform.gameObject.SetActive(true);
				
			currentPathLines.Add(line);
		}
	}
}
