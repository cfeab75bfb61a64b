/*
 * Runs an in-app store screen on top of the Prime31 Google Play billing plugin. Start hides
 * buttons for unlocks already saved in PlayerPrefs, starts billing, attaches the result handlers
 * and asks the store for owned items. Update turns left clicks into purchase requests through
 * PurchaseControls. The success and inventory handlers save the granted reward to PlayerPrefs,
 * hide the matching button and rerun checkLocks. The purchasePending flag is set when a request is
 * sent and cleared by success or failure, so only one request runs at a time.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class JStore : MonoBehaviour {

	GUITexture Store_Text;
	GUITexture noads;
	GUITexture unlockguns;
	GUITexture unlockgunslevels;
	GUITexture Exit_BT ;
	public GUITexture btn1;
	public GUITexture btn2;
	public GUITexture btn3;
	public GUITexture btn4;
	public GUITexture btn5;
	public GUITexture btn6;
	bool purchasePending = false;
	bool mgamesclicked = false;
	public GameObject storeObj;

	void Start()
	{

		// Runs before billing starts, so saved unlocks hide their buttons without waiting for the
		// store.
		checkLocks ();

		string googlePublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

		GoogleIAB.init (googlePublicKey);

		// The handlers are attached before queryInventory below, so its result reaches
		// queryInventorySucceededEvent.
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

		purchasePending = false;

		var skus = new string[] {"com.daldalor.beachicecreamdelivery.noads", "com.daldalor.beachicecreamdelivery.5kcash", "com.daldalor.beachicecreamdelivery.10kcash",
			"com.daldalor.beachicecreamdelivery.20kcash",
			"com.daldalor.beachicecreamdelivery.unlockalllevels","com.daldalor.beachicecreamdelivery.unlockallvehicles"};
		GoogleIAB.queryInventory (skus);

	}


	/// <summary>
	/// Hides buttons from saved state only: btn1 when the NoAdsDone key holds the string "true",
	/// and btn6 once TotalUnlockedlevels reaches 15. GetInt returns 0 for a missing key, so btn6
	/// stays visible on a fresh install. btn5 has no check here and is hidden only by the purchase
	/// handlers.
	/// </summary>
	void checkLocks()
	{
		//Check If NoAds Is Done
		if (PlayerPrefs.GetString(gameConfigs.NoAdsDone) == "true") {
			btn1.gameObject.SetActive (false);
			
		}
		
		if (PlayerPrefs.GetInt ("TotalUnlockedlevels") >= 15) {
			btn6.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Each branch compares the product id with one SKU. An unknown id grants nothing but still
	/// clears the pending flag.
	/// </summary>
	void purchaseSucceededEvent(GooglePurchase purchase )
	{
		purchasePending = false;
		
		if (purchase.productId == "com.daldalor.beachicecreamdelivery.noads") {
			PlayerPrefs.SetString (gameConfigs.NoAdsDone,"true");
			btn1.gameObject.SetActive (false);
		}

		if (purchase.productId == "com.daldalor.beachicecreamdelivery.5kcash") {
			// Adds to the stored balance; for example, 1200 + 5000 saves 6200.
			int tempmoney = PlayerPrefs.GetInt("TotalMoney") + 5000;
			
			PlayerPrefs.SetInt("TotalMoney",tempmoney);
		}

		if (purchase.productId == "com.daldalor.beachicecreamdelivery.10kcash") {
			int tempmoney = PlayerPrefs.GetInt("TotalMoney") + 10000;
			
			PlayerPrefs.SetInt("TotalMoney",tempmoney);
		}

		if (purchase.productId == "com.daldalor.beachicecreamdelivery.20kcash") {
			int tempmoney = PlayerPrefs.GetInt("TotalMoney") + 20000;
			
			PlayerPrefs.SetInt("TotalMoney",tempmoney);
		}


		if (purchase.productId == "com.daldalor.beachicecreamdelivery.unlockalllevels") {
			// The value 15 meets the checkLocks threshold, so btn6 also stays hidden on later
			// starts.
			PlayerPrefs.SetInt ("TotalUnlockedlevels", 15);
			
			btn6.gameObject.SetActive (false);
		}

		if (purchase.productId == "com.daldalor.beachicecreamdelivery.unlockallvehicles") {
			PlayerPrefs.SetInt ("CycleStatus", 5);
			
			btn5.gameObject.SetActive (false);
		}
		checkLocks ();
	}
	
	/// <summary>
	/// Clears the pending flag so the buttons respond again, then queries inventory so any item
	/// that is owned anyway is reapplied through queryInventorySucceededEvent.
	/// </summary>
	void purchaseFailedEvent( string error, int err )
	{
		purchasePending = false;
		
		var skus = new string[] {"com.daldalor.beachicecreamdelivery.noads", "com.daldalor.beachicecreamdelivery.5kcash", "com.daldalor.beachicecreamdelivery.10kcash",
			"com.daldalor.beachicecreamdelivery.20kcash",
			"com.daldalor.beachicecreamdelivery.unlockalllevels","com.daldalor.beachicecreamdelivery.unlockallvehicles"};
		GoogleIAB.queryInventory (skus);
	}

	void queryInventoryFailedEvent( string error )
	{

	}

	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );

		// Applies the same grants as purchaseSucceededEvent to every returned purchase, so owned
		// unlocks come back on each start.
		foreach( GooglePurchase item in purchases ) {

			if (item.productId == "com.daldalor.beachicecreamdelivery.noads") {
			PlayerPrefs.SetString (gameConfigs.NoAdsDone,"true");
			btn1.gameObject.SetActive (false);
		}

		if (item.productId == "com.daldalor.beachicecreamdelivery.5kcash") {
			int tempmoney = PlayerPrefs.GetInt("TotalMoney") + 5000;
			PlayerPrefs.SetInt("TotalMoney",tempmoney);
		}

		if (item.productId == "com.daldalor.beachicecreamdelivery.10kcash") {
			int tempmoney = PlayerPrefs.GetInt("TotalMoney") + 10000;
			PlayerPrefs.SetInt("TotalMoney",tempmoney);
		}

		if (item.productId == "com.daldalor.beachicecreamdelivery.20kcash") {
			int tempmoney = PlayerPrefs.GetInt("TotalMoney") + 20000;
			PlayerPrefs.SetInt("TotalMoney",tempmoney);
		}


		if (item.productId == "com.daldalor.beachicecreamdelivery.unlockalllevels") {
			PlayerPrefs.SetInt ("TotalUnlockedlevels", 15);
			btn6.gameObject.SetActive (false);
		}

		if (item.productId == "com.daldalor.beachicecreamdelivery.unlockallvehicles") {
		PlayerPrefs.SetInt ("CycleStatus", 5);
			btn5.gameObject.SetActive (false);
		}

		}
		checkLocks ();
	}


	void Update()
	{
		if (Input.GetMouseButtonDown (0)) {
			// Clicks are ignored while WebViewTest.ismoreGamesShowing is true.
			if(!WebViewTest.ismoreGamesShowing)
				PurchaseControls (Input.mousePosition);
		}
	}

	/// <summary>
	/// Input.mousePosition and GetScreenRect both use screen pixels with the origin at the bottom
	/// left, so the rects can be compared with the click directly. All six buttons are tested, but
	/// the first hit sets purchasePending, so overlapping buttons start only one purchase per
	/// click.
	/// </summary>
	void PurchaseControls(Vector2 position)
	{

		if (btn1.GetScreenRect().Contains(position)) {
			if(!purchasePending)
			{
				Debug.Log("Btn Click1");
				// The payload string is sent to the store along with the product id.
				GoogleIAB.purchaseProduct( "com.daldalor.beachicecreamdelivery.noads", "payload that gets stored and returned" );
				purchasePending = true;
			}
		}

		if (btn2.GetScreenRect().Contains(position)) {
			if(!purchasePending)
			{
				Debug.Log("Btn Click2");
				GoogleIAB.purchaseProduct( "com.daldalor.beachicecreamdelivery.5kcash", "payload that gets stored and returned" );
				purchasePending = true;
			}
		}

		if (btn3.GetScreenRect().Contains(position)) {
			if(!purchasePending)
			{
				Debug.Log("Btn Click3");
				GoogleIAB.purchaseProduct( "com.daldalor.beachicecreamdelivery.10kcash", "payload that gets stored and returned" );
				purchasePending = true;
			}
		}

		if (btn4.GetScreenRect().Contains(position)) {
			if(!purchasePending)
			{
				Debug.Log("Btn Click4");
				GoogleIAB.purchaseProduct( "com.daldalor.beachicecreamdelivery.20kcash", "payload that gets stored and returned" );
				purchasePending = true;
			}
		}

		// btn5 requests the vehicles unlock and btn6 the levels unlock, which is the reverse of
		// their order in the SKU list.
		if (btn5.GetScreenRect().Contains(position)) {
			if(!purchasePending)
			{
				Debug.Log("Btn Click5");
				GoogleIAB.purchaseProduct( "com.daldalor.beachicecreamdelivery.unlockallvehicles", "payload that gets stored and returned" );
				purchasePending = true;
			}
		}

		if (btn6.GetScreenRect().Contains(position)) {
			if(!purchasePending)
			{
				Debug.Log("Btn Click6");
				GoogleIAB.purchaseProduct( "com.daldalor.beachicecreamdelivery.unlockalllevels", "payload that gets stored and returned" );
				purchasePending = true;
			}
		}
	}


}
