using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill
{
	/// <summary>
	/// Helper class to count a certain duration in a skill.
	/// Use it for instance in a do while loop which iterates as long as IsOver returns false.
	/// After ResetDuration is called, IsRunning returns true until StopDuration is called.
	/// </summary>
	[ReactExpose("Skill/", false, "")]
	public class Duration : MonoBehaviour, IBalancingUser, IBalancingUser<DurationBalancing>
	{
		#region Fields

		private DurationBalancing durationBalancing;
		private bool isRunning = false;
		private float currentDuration;

		#endregion

		#region Implemented Interfaces

		DurationBalancing IBalancingUser<DurationBalancing>.Balancing
		{
			set
			{
				durationBalancing = value;
			}
		}

		#endregion
		
		#region Methods 

		/// <summary>
		/// Must be called before IsOver is used, since the time counter is only reset here.
		/// </summary>
		public void ResetDuration()
		{
			currentDuration = 0;
			isRunning = true;
		}

		public void StopDuration()
		{
			isRunning = false;
		}

		public bool IsOver()
		{
			return currentDuration >= durationBalancing.Duration;
		}

		/// <summary>
		/// Time is counted every frame whether or not the duration is running. StopDuration only
		/// affects what IsRunning returns.
		/// </summary>
		void Update()
		{
			currentDuration += Time.deltaTime;
		}

		public bool IsRunning()
		{
			return isRunning;
		}

		#endregion
	}
}
