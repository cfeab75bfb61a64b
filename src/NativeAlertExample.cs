/*
 * Shows native Yes/No alerts that offer in-app purchases, and starts the matching purchase when
 * Yes is clicked. Each static show method first records the pending offer in alertOffer and then
 * opens the alert. OnEnable subscribes to the listener's finish and cancel events, so purchases
 * happen only while an enabled instance exists.
 */
using UnityEngine;

public class NativeAlertExample : MonoBehaviour
{
	private string log = string.Empty;
	public static string alertOffer = string.Empty;
	
	void OnEnable()
	{
		NativeAlertListener.onFinish += OnAlertFinish;
		NativeAlertListener.onCancel += OnAlertCancel;
	}

	void OnDisable()
	{
		// Removing the same handlers that OnEnable adds means a disabled object gets no callbacks,
		// and re-enabling it does not subscribe them twice.
		NativeAlertListener.onFinish -= OnAlertFinish;
		NativeAlertListener.onCancel -= OnAlertCancel;
	}
	
	void OnAlertFinish( string clickedBtn )
	{
		// Only a Yes click buys. The product follows alertOffer, so the last alert shown decides it
		// even if an earlier alert is the one answered.
		if (clickedBtn == "Yes" && alertOffer == "noads") {
			GoogleIAB.purchaseProduct ("com.daldalor.beachicecreamdelivery.noads", "payload that gets stored and returned");
		}
		if (clickedBtn == "Yes" && alertOffer == "guns") {
			GoogleIAB.purchaseProduct ("com.daldalor.beachicecreamdelivery.unlockallvehicles", "payload that gets stored and returned");
		}
		if (clickedBtn == "Yes" && alertOffer == "level") {
			GoogleIAB.purchaseProduct ("com.daldalor.beachicecreamdelivery.unlockalllevels", "payload that gets stored and returned");
		}
	}
	
	void OnAlertCancel()
	{
		log += "\n Cancelled";
	}


	
	
	public static int gunsshowtimes,levelshowtimes,noadsshowtimes;
	
	public static void noadsShowAlert()
	{
		alertOffer = "noads";
		NativeAlert.AndroidNativeAlert.ShowAlert("", "Do you want to remove ads?", "Yes", "No");
	}
	
	public static void ShowAlert()
	{
		// The "guns" offer is the one that unlocks all vehicles in OnAlertFinish.
		alertOffer = "guns";
		NativeAlert.AndroidNativeAlert.ShowAlert("", "Do you want to unlock all vehicles?", "Yes", "No");
	}
	public static void levelShowAlert()
	{
		alertOffer = "level";
		NativeAlert.AndroidNativeAlert.ShowAlert("", "Do you want to unlock all levels?", "Yes", "No");
	}
}
