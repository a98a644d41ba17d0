/*
 * Tracks the camera attachment points of one battle actor and picks which one to cut to.
 * Attachments are indexed by their Transform's name for bone lookups and kept in the passed list
 * for priority scans. Priorities start at each InitialPriority. GetNextCameraCut picks at random
 * among those still above zero; once none remain, it restores the initial priorities and returns
 * null, which starts a new round.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.CoreLoop.Camera;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.AI
{
	public class CameraAIActor
	{
		public Dictionary<string, CameraAIAttachment> CameraAIAttachments { get; private set; }

		private List<CameraAIAttachment> cameraAIAttachmentList;

		/// <summary>
		/// Also true for an empty list; a negative priority counts the same as zero.
		/// </summary>
		public bool AllPriorityAreZero
		{
			get
			{
				bool allZero = true;
				
				for (int i = 0; i < cameraAIAttachmentList.Count; i++)
				{
					if (cameraAIAttachmentList[i].Priority > 0)
					{
						allZero = false;
						break;
					}
				}
				
				return allZero;
			}
		}
		
		/// <summary>
		/// Starts from 0, so priorities 3, 0 and 5 give 5, and a list of only zero or negative
		/// priorities gives 0.
		/// </summary>
		public int HighestPriority
		{
			get
			{
				int priority = 0;
				for (var i = 0; i < cameraAIAttachmentList.Count; i++)
				{
					if (cameraAIAttachmentList[i].Priority > priority)
					{
						priority = cameraAIAttachmentList[i].Priority;
					}
				}

				return priority;
			}
		}

		/// <summary>
		/// Returns the first attachment holding the top priority, even when that priority is zero
		/// or negative; returns null only for an empty list.
		/// </summary>
		public CameraAIAttachment HighestPriorityAIAttachment
		{
			get
			{
				if (cameraAIAttachmentList.Count == 0)
				{
					return null;
				}
				
				var attachment = cameraAIAttachmentList[0];
				for (var i = 0; i < cameraAIAttachmentList.Count; i++)
				{
					if (cameraAIAttachmentList[i].Priority > attachment.Priority)
					{
						attachment = cameraAIAttachmentList[i];
					}
				}

				return attachment;
			}
		}

		/// <summary>
		/// Keeps a reference to the passed list. Dictionary.Add throws if two attachment transforms
		/// share a name, and ResetPriority applies the initial priorities at once.
		/// </summary>
		public CameraAIActor(List<CameraAIAttachment> attachments)
		{
			cameraAIAttachmentList = attachments;
			CameraAIAttachments = new Dictionary<string, CameraAIAttachment>();
			for (int i = 0; i < attachments.Count; i++)
			{
				CameraAIAttachments.Add(attachments[i].Transform.name, attachments[i]);
			}
			ResetPriority();
		}

		/// <summary>
		/// Logs a warning and returns null for an unknown name.
		/// </summary>
		public Transform GetAttachmentTransform(string name)
		{
			CameraAIAttachment attachment = null;
			if (!CameraAIAttachments.TryGetValue(name, out attachment))
			{
				Log.Warning(LogCategory.BUG, 5, "Attachment with name \"" + name + "\" not found.");
				return null;
			}

			return attachment.Transform;
		}

		public void ResetPriority()
		{
			for (var i = 0; i < cameraAIAttachmentList.Count; i++)
			{
				cameraAIAttachmentList[i].Priority = cameraAIAttachmentList[i].InitialPriority;
			}
		}

		/// <summary>
		/// With priorities 2, 0 and 1, this picks the first or the third with equal chance, because
		/// Random.Range's int upper bound is exclusive. CameraTriggerAI sets the picked
		/// attachment's priority to 0, so later calls move on to the others.
		/// </summary>
		public CameraAIAttachment GetNextCameraCut()
		{
			List<CameraAIAttachment> possibleCuts = new List<CameraAIAttachment>();

			for (var i = 0; i < cameraAIAttachmentList.Count; i++)
			{
				if (cameraAIAttachmentList[i].Priority > 0)
				{
					possibleCuts.Add(cameraAIAttachmentList[i]);
				}
			}
			
			if (possibleCuts.Count > 0)
			{
				return possibleCuts[Random.Range(0, possibleCuts.Count)];
			}
			else
			{
				ResetPriority();
				return null;
			}
		}
	}
}
