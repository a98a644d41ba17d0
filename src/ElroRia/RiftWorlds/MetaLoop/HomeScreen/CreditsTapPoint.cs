/*
 * Opens the credits dialog when clicked, by dispatching the open-dialog signal with the Credits
 * name and a null transition context.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.HomeScreen
{
	public class CreditsTapPoint : MonoBehaviour
	{
		public void OnPointerClick()
		{
			SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.Credits, null);
		}
	}
}
