// Stand-in for the native alert plugin (NativeAlert.AndroidNativeAlert, NativeAlertListener), a
// device dialog: it logs the dialog and keeps it showing until the host answers it.
using System;
using UnityEngine;

namespace NativeAlert
{
	public static class AndroidNativeAlert
	{
		internal static string[] showing;

		public static void ShowAlert(string title, string message, string positiveButton, string negativeButton)
		{
			showing = new string[] { positiveButton, negativeButton };
			Debug.Log("Alert " + title + ": " + message + " [" + positiveButton + "] [" + negativeButton + "]");
		}
	}
}

public static class NativeAlertListener
{
	public static event Action<string> onFinish;

	public static event Action onCancel;

	/// <summary>
	/// For the host: the player answers the showing dialog, as the device reports it: one of its
	/// buttons finishes it, anything else cancels it.
	/// </summary>
	public static void Answer(string button)
	{
		string[] buttons = NativeAlert.AndroidNativeAlert.showing;
		NativeAlert.AndroidNativeAlert.showing = null;
		if (buttons == null)
		{
			Debug.Log("No alert is showing");
		}
		else if (Array.IndexOf(buttons, button) < 0)
		{
			if (onCancel != null)
			{
				onCancel();
			}
		}
		else if (onFinish != null)
		{
			onFinish(button);
		}
	}
}
