using UnityEngine;

namespace ElroRia.RiftWorlds.UI
{
	/// <summary>
	/// Represents a tab button that is either enabled or disabled. Disabled sets it visually and doesn't forward button actions
	/// </summary>
	public class LockableTabButton : BaseTabButton
	{
		GameObject enabledState;
		GameObject disabledState;
		
		/// <summary>
		/// Looks for the child objects named "Enabled" and "Disabled"; either may be absent and is
		/// skipped.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			this.enabledState = this.GetGameObject("Enabled");
			this.disabledState = this.GetGameObject("Disabled");
			this.UpdateVisuals();
		}

		/// <summary>
		/// Base sets the flag first, so the visuals read the new value.
		/// </summary>
		public override void SetEnabled(bool isEnabled)
		{
			base.SetEnabled(isEnabled);
			this.UpdateVisuals();
		}

		private void UpdateVisuals()
		{
			if (this.enabledState != null)
			{
				this.enabledState.SetActive(this.isEnabled);
			}
			if (this.disabledState != null)
			{
				this.disabledState.SetActive(!this.isEnabled);
			}
		}
	}
}
