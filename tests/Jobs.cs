/*
 * Plays through each screen the way a user would: it taps named objects, waits game time, and sets
 * fields or sends messages through Host, then checks scene names, PlayerPrefs, object states and
 * texts. Purchases, shares, ads, alerts, store links and sign-in are checked only through Logged,
 * so each expected count covers every matching log line since the test began or since the log was
 * last cleared.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, driven by taps as a player drives it.
/// </summary>
public class Jobs : GameTest
{
	[Fact]
	public void MenuNavigation()
	{
		Host.Tap("PlayButton");
		// Tapping Play records the destination at once, but the scene becomes VehicleSel only
		// after the 0.2 s wait.
		Assert.Equal("VehicleSel", Loading.LevelToGo);
		Host.Wait(0.2f);
		Assert.Equal("VehicleSel", Application.loadedLevelName);
		Host.Load("Menu");
		Host.Wait(2f);
		Host.Tap("Rateus");
		Host.Tap("mGames");
		Assert.Equal(1, Logged("OpenURL market://details?id=com.daldalor.beachicecreamdelivery"));
		Assert.Equal(1, Logged("OpenURL market://search?q=pub:"));
		Host.Tap("Settings");
		Assert.Equal("Settings", Application.loadedLevelName);
		Host.Load("Menu");
		Host.Wait(2f);
		Host.Tap("Store");
		Assert.Equal("Store", Application.loadedLevelName);
	}

	[Fact]
	public void MenuPurchaseAndAlert()
	{
		Host.Tap("noads");
		// The first noads tap logs one purchase request. The remove-ads alert stays away on the
		// first return to the Menu from Settings and appears on the second, and answering Yes logs
		// the second request.
		Assert.Equal(1, Logged(Product + "noads"));
		Host.Load("Settings");
		Host.Load("Menu");
		Assert.Equal(0, Logged("Do you want to remove ads?"));
		Host.Load("Settings");
		Host.Load("Menu");
		Assert.Equal(1, Logged("Do you want to remove ads?"));
		Host.Alert("Yes");
		Assert.Equal(2, Logged(Product + "noads"));
	}

	[Fact]
	public void SignInAchievementsLeaderboard()
	{
		Host.Tap("Achieves");
		// The first Achieves tap only signs in and lists nothing. Once signed in, the second tap
		// lists achievements and LBoard opens the leaderboard, one log line each.
		Assert.True(GSConfig.isSignG);
		Assert.Equal(0, Logged("Achievements:"));
		Host.Tap("Achieves");
		Host.Tap("LBoard");
		Assert.Equal(1, Logged("Achievements:"));
		Assert.Equal(1, Logged("Leaderboard YOUR_LEADERBOARD_ID"));
	}

	[Fact]
	public void Settings()
	{
		Host.Load("Settings");
		Host.Wait(2f);
		Host.Tap("Share");
		Host.Tap("mGames");
		Assert.Equal(1, Logged("Share on the share sheet"));
		Assert.Equal(1, Logged("OpenURL market://search?q=pub:"));
		Host.Tap("Home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Sound()
	{
		Host.Load("Settings");
		Host.Wait(2f);
		// A fresh run starts with Sound "On" at full volume, and the Settings toggle writes "Off",
		// mutes AudioListener and swaps the texture.
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		Assert.Equal(1f, AudioListener.volume);
		Host.Tap("Sound");
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("OffTexture", Named("Sound").guiTexture.texture.name);
		Host.Load("Level2");
		Host.Tap("PauseHUD");
		Host.Wait(1f);
		// The choice carries into a level: after the pause menu's 1 s slide-in, PSound shows the
		// off texture, and tapping it turns sound back on.
		Assert.Equal("OffTexture", Named("PSound").guiTexture.texture.name);
		Host.Tap("PSound");
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("onTexture", Named("PSound").guiTexture.texture.name);
	}

	[Fact]
	public void Store()
	{
		Host.Load("Store");
		Host.Tap("btn2");
		Host.Tap("btn2");
		// While GoogleIAB reports no payment, two taps on btn2 log two purchase requests but add
		// no money.
		Assert.Equal(2, Logged(Product + "5kcash"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalMoney"));
		GoogleIAB.testPaid = true;
		foreach (string button in new string[] { "btn2", "btn3", "btn4", "btn1", "btn6", "btn5" })
		{
			Host.Tap(button);
		}
		// Once testPaid is set, these six taps together give 35000 in TotalMoney, set NoAdsDone,
		// unlock 15 levels and set CycleStatus to 5, and btn1, btn5 and btn6 are hidden.
		Assert.Equal(35000, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Assert.Equal(15, PlayerPrefs.GetInt("TotalUnlockedlevels"));
		Assert.Equal(5, PlayerPrefs.GetInt("CycleStatus"));
		Assert.All(new string[] { "btn1", "btn5", "btn6" }, name => Assert.False(Named(name).activeInHierarchy));
	}

	[Fact]
	public void Restore()
	{
		// Owned items are applied without payment. Entering the Store applies noads within 0.2 s
		// and hides btn1, and a later tap on btn2 applies unlockallvehicles, which sets
		// CycleStatus to 5 and hides btn5.
		GoogleIAB.testOwned.Add("com.daldalor.beachicecreamdelivery.noads");
		Host.Load("Store");
		Host.Wait(0.2f);
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Assert.False(Named("btn1").activeInHierarchy);
		GoogleIAB.testOwned.Add("com.daldalor.beachicecreamdelivery.unlockallvehicles");
		Host.Tap("btn2");
		Host.Wait(0.2f);
		Assert.Equal(5, PlayerPrefs.GetInt("CycleStatus"));
		Assert.False(Named("btn5").activeInHierarchy);
	}

	[Fact]
	public void LevelSelection()
	{
		Host.Load("LevelSelection");
		Host.Wait(2f);
		// A fresh run has one unlocked level, so Lock1 is hidden, Lock2 is shown, and tapping L2
		// opens the Store instead of a level.
		Assert.Equal(1, PlayerPrefs.GetInt("TotalUnlockedlevels"));
		Assert.False(Named("Lock1").guiTexture.enabled);
		Assert.True(Named("Lock2").guiTexture.enabled);
		Host.Tap("L2");
		Host.Wait(0.1f);
		Assert.Equal("Store", Application.loadedLevelName);
		Host.Load("LevelSelection");
		Host.Wait(2f);
		Host.Tap("unlockalllevels");
		Assert.Equal(1, Logged(Product + "unlockalllevels"));
		Host.Tap("L1");
		Host.Wait(0.2f);
		Assert.Equal("Level1", Application.loadedLevelName);
		// global:: is needed because inside this class the name LevelSelection resolves to this
		// test method.
		Assert.Equal(1, global::LevelSelection.ClickedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		// The unlock-all-levels alert stays away on this test's first visit to LevelSelection and
		// shows on the second.
		Assert.Equal(0, Logged("Do you want to unlock all levels?"));
		Host.Load("LevelSelection");
		Assert.Equal(1, Logged("Do you want to unlock all levels?"));
		Host.Wait(2f);
		Host.Tap("HomeBtn");
		Host.Wait(0.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingPromo()
	{
		Loading.LevelToGo = "Level3";
		Host.Load("Loading");
		Host.Wait(0.5f);
		Assert.Equal("Loading", Application.loadedLevelName);
		// With Level3 as the destination, Loading still stands after 0.5 s and shows ad_img in
		// place of Loader. After one tap on play the test expects two lines for the other game's
		// page, and close loads Level3 with no wait.
		Assert.True(Named("ad_img").activeInHierarchy);
		Assert.False(Named("Loader").activeInHierarchy);
		Host.Tap("play");
		Assert.Equal(2, Logged("OpenURL market://details?id=com.daldalor.beachicecreamdelivery2"));
		Host.Tap("close");
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void LevelStartAndHud()
	{
		Host.Load("Level2");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCycle"));
		// With no vehicle chosen, Level2 records SelectedCycle 1 and uses set 1's materials and
		// parts. Setting it to 3 before Level4 switches to set 3.
		Assert.Equal("JacKDressMat1", Named("JackDress").GetComponent<Renderer>().material.name);
		Assert.Equal("JackCapMat1", Named("JackCap").GetComponent<Renderer>().material.name);
		Assert.True(Named("Front1").activeInHierarchy && Named("Body1").activeInHierarchy);
		Assert.False(Named("Front2").activeInHierarchy || Named("Body2").activeInHierarchy);
		Assert.Equal("Sell 3 Ice Creams", Named("TaskText").guiText.text);
		Assert.Equal("0/3", Named("SalesText").guiText.text);
		Host.Wait(4.8f);
		Assert.True(Named("TaskText").guiText.enabled);
		// The task banner is still up at 4.8 s, with ColdLevel at 90 shown as "90%", and it is
		// gone by 5 s. FreezNow appears within 0.1 s once ColdLevel is 45.
		Assert.Equal(90, Manager.ColdLevel);
		Assert.Equal("90%", Named("CooldLevel").guiText.text);
		Host.Wait(0.2f);
		Assert.False(Named("TaskText").guiText.enabled || Named("TaskBG").guiTexture.enabled);
		Assert.False(Named("FreezNow").guiTexture.enabled);
		Host.Set("Player", "ColdLevel", "45");
		Host.Wait(0.1f);
		Assert.True(Named("FreezNow").guiTexture.enabled);
		PlayerPrefs.SetInt("SelectedCycle", 3);
		Host.Load("Level4");
		Assert.Equal("JacKDressMat3", Named("JackDress").GetComponent<Renderer>().material.name);
		Assert.True(Named("Front3").activeInHierarchy && Named("Body3").activeInHierarchy);
	}

	[Fact]
	public void PauseMenu()
	{
		Host.Load("Level2");
		Host.Tap("PauseHUD");
		Assert.True(Named("PParent").activeInHierarchy);
		Assert.False(Named("inGame").activeInHierarchy);
		Host.Wait(1f);
		// After the 1 s slide-in, PHome sits at 0.61 of the screen height, compared to two decimal
		// places. 0.2 s after Resume it is above the screen.
		Assert.Equal(0.61f * Screen.height, Named("PHome").guiTexture.GetScreenRect().y, 2);
		Host.Tap("PMgames");
		Assert.Equal(1, Logged("OpenURL market://search?q=pub:"));
		Host.Tap("PResume");
		Assert.True(Named("inGame").activeInHierarchy);
		Host.Wait(0.2f);
		Assert.True(Named("PHome").guiTexture.GetScreenRect().y < 0f);
		Host.Tap("PauseHUD");
		Host.Wait(1f);
		Host.Tap("PRestart");
		// Restart, Home and Settings each leave timeScale at 1, which matters because pausing sets
		// it to 0. Restart reloads Level2, so its level line is logged twice.
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(2, Logged("Cur Level Is _2"));
		Host.Tap("PauseHUD");
		Host.Wait(1f);
		Host.Tap("PHome");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Host.Load("Level2");
		Host.Tap("PauseHUD");
		Host.Wait(1f);
		Host.Tap("PSettings");
		Assert.Equal("Settings", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void LevelComplete()
	{
		// With 2 levels unlocked, finishing level 2 unlocks level 3. TodaySale is set after the
		// load, and its 40 is shown, added to TotalMoney and submitted as the score.
		PlayerPrefs.SetInt("TotalUnlockedlevels", 2);
		Host.Load("Level2");
		PlayerPrefs.SetInt("TodaySale", 40);
		Host.Set("Player", "SalesFinihed", "3");
		// The result screen is still hidden 1.9 s after the target and is shown by 3.2 s, the wait
		// Complete uses.
		Host.Wait(1.9f);
		Assert.False(Named("LCParent").activeInHierarchy);
		Host.Wait(1.3f);
		Assert.True(Named("LCParent").activeInHierarchy);
		Assert.Equal("Total Sale  : 3", Named("LCTotalSales").guiText.text);
		Assert.Equal("Money Earned  : 40", Named("LCMoney").guiText.text);
		Assert.Equal(40, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal(3, PlayerPrefs.GetInt("TotalUnlockedlevels"));
		Assert.Equal(1, Logged("Score submitted 40 to YOUR_LEADERBOARD_ID"));
		// LCLdb is tapped twice because, as with Achieves, the first tap of a run signs in. The
		// counts expect one leaderboard line with the score 40.
		foreach (string button in new string[] { "LCmGames", "beach2", "LCFb", "LCFMsg", "LCWapp", "LCTwtr", "LCLdb", "LCLdb", "LCAcheive" })
		{
			Host.Tap(button);
		}
		Assert.Equal(1, Logged("OpenURL market://search?q=pub:"));
		Assert.Equal(1, Logged("OpenURL market://details?id=com.daldalor.beachicecreamdelivery2"));
		Assert.Equal(1, Logged("Share on the share sheet"));
		Assert.Equal(1, Logged("Share on Messenger: I am Playing"));
		Assert.Equal(1, Logged("Share on WhatsApp: I am Playing"));
		Assert.Equal(1, Logged("Share on Twitter: I am Playing"));
		Assert.Equal(1, Logged("Leaderboard YOUR_LEADERBOARD_ID: 40"));
		Assert.Equal(1, Logged("Achievements:"));
		string[,] exits = { { "LCNext", "VehicleSel" }, { "LCHome", "Menu" }, { "LCStore", "Store" } };
		for (int i = 0; i < 3; i++)
		{
			// Each pass completes Level2 again and leaves by one exit. TodaySale is not set for
			// these passes, and TotalMoney stays 40.
			Complete(2);
			Host.Tap(exits[i, 0]);
			Assert.Equal(exits[i, 1], Application.loadedLevelName);
		}
		Assert.Equal(40, PlayerPrefs.GetInt("TotalMoney"));
	}

	[Fact]
	public void LevelFail()
	{
		Host.Load("Level2");
		PlayerPrefs.SetInt("TodaySale", 25);
		Host.Send("Player", "LevelFail");
		// LevelFail is sent twice, yet 25 is shown and added to TotalMoney only once. The music
		// changes to the non-looping fail clip.
		Host.Send("Player", "LevelFail");
		Assert.True(Named("LFParent").activeInHierarchy);
		Assert.Equal("Money Earned  : 25", Named("LFMoney").guiText.text);
		Assert.Equal("Total Sale  : 0", Named("LFTotalSales").guiText.text);
		Assert.Equal(25, PlayerPrefs.GetInt("TotalMoney"));
		AudioSource music = Named("MainCamera").GetComponent<AudioSource>();
		Assert.Equal("FAIL _NOLOOP", music.clip.name);
		Assert.False(music.loop);
		Host.Wait(1f);
		Host.Tap("LFmGames");
		Assert.Equal(1, Logged("OpenURL market://search?q=pub:"));
		Host.Tap("LFRetry");
		Assert.Equal(2, Logged("Cur Level Is _2"));
		Host.Send("Player", "LevelFail");
		Host.Wait(1f);
		Host.Tap("LFHome");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void NativeAlerts()
	{
		// Yes on the vehicles and levels alerts logs one purchase each, and No on the remove-ads
		// alert logs none.
		NativeAlertExample.ShowAlert();
		Host.Alert("Yes");
		NativeAlertExample.levelShowAlert();
		Host.Alert("Yes");
		NativeAlertExample.noadsShowAlert();
		Host.Alert("No");
		Assert.Equal(1, Logged("Do you want to unlock all vehicles?"));
		Assert.Equal(1, Logged("Do you want to unlock all levels?"));
		Assert.Equal(1, Logged("Do you want to remove ads?"));
		Assert.Equal(1, Logged(Product + "unlockallvehicles"));
		Assert.Equal(1, Logged(Product + "unlockalllevels"));
		Assert.Equal(0, Logged(Product + "noads"));
	}

	[Fact]
	public void Ads()
	{
		// Each page's ad is logged once: the Menu's from the start of the run, then on loading a
		// level, 1 s after a fail, and within Complete.
		Assert.Equal(1, Logged("Ad shown for MENU_page"));
		Host.Load("Level2");
		Assert.Equal(1, Logged("Ad shown for INGAME_page"));
		Host.Send("Player", "LevelFail");
		Host.Wait(1f);
		Assert.Equal(1, Logged("Ad shown for LEVELFAIL_page"));
		Complete(3);
		Assert.Equal(1, Logged("Ad shown for LEVELCOMPLETE_page"));
		// The gameConfigs stub's runActions skips its line when NoAdsDone is "true", so after the
		// clear no page logs an ad.
		PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		Engine.log.Clear();
		Host.Load("Menu");
		Complete(3);
		Host.Send("Player", "LevelFail");
		Host.Wait(1f);
		Assert.Equal(0, Logged("Ad shown"));
	}
}
