using UnityEngine.UI;

namespace ElroRia.RiftWorlds.UI
{
	/// <summary>
	/// Formats the input to be hidden
	/// </summary>
	public class PasswordInputFiled : BaseInputField
	{
		protected override void Awake()
		{
			base.Awake();
			// Masks typed characters; set after base Awake so the input field exists.
			this.inputField.inputType = InputField.InputType.Password;
		}
	}
}
