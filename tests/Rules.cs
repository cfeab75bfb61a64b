/*
 * Pins down what the job tests rely on: when the Loading promo appears, how level unlocking and
 * achievements follow TotalUnlockedlevels, one-time takings, the Store's pending purchase, alert
 * answers and when pause stops time.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class Rules : GameTest
{
	[Fact]
	public void PromoShownOnceAndOnlyOnTheWayToLevel3()
	{
		Loading.LevelToGo = "Level2";
		Host.Load("Loading");
		Host.Wait(0.1f);
		// Level2 passes through Loading within 0.1 s. Level3 holds it the first time and passes
		// through the second.
		Assert.Equal("Level2", Application.loadedLevelName);
		Loading.LevelToGo = "Level3";
		Host.Load("Loading");
		Host.Wait(0.1f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Host.Load("Loading");
		Host.Wait(0.1f);
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void LevelsUnlockOnlyFromTheFrontierUpToFifteen()
	{
		PlayerPrefs.SetInt("TotalUnlockedlevels", 5);
		// Only finishing the highest unlocked level adds one: with 5 unlocked, level 3 leaves 5
		// and level 5 gives 6, and 15 stays 15.
		Complete(3);
		Assert.Equal(5, PlayerPrefs.GetInt("TotalUnlockedlevels"));
		Complete(5);
		Assert.Equal(6, PlayerPrefs.GetInt("TotalUnlockedlevels"));
		PlayerPrefs.SetInt("TotalUnlockedlevels", 15);
		Complete(15);
		Assert.Equal(15, PlayerPrefs.GetInt("TotalUnlockedlevels"));
		Host.Load("LevelSelection");
		Host.Wait(2f);
		Host.Tap("HomeBtn");
		Host.Wait(0.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void AchievementsAtExactCountsOnly()
	{
		string[] unlocked = { null, null, GSConfig.ACH_1, null, GSConfig.ACH_2, null, GSConfig.ACH_3, null, GSConfig.ACH_4, null, GSConfig.ACH_5, null, null };
		for (int count = 0; count < unlocked.Length; count++)
		{
			Engine.log.Clear();
			PlayerPrefs.SetInt("TotalUnlockedlevels", count);
			GSConfig.checkAchievments();
			// Achievements come only at counts 2, 4, 6, 8 and 10. For a null entry the text is
			// just the prefix, so 0 means no achievement at all.
			Assert.Equal(unlocked[count] == null ? 0 : 1, Logged("Achievement unlocked " + unlocked[count]));
		}
	}

	[Fact]
	public void TakingsAddedOnceAndFailIgnoredAfterCompletion()
	{
		Host.Load("Level2");
		PlayerPrefs.SetInt("TodaySale", 30);
		Host.Set("Player", "SalesFinihed", "3");
		Host.Wait(3f);
		Host.Send("Player", "LevelFail");
		Host.Wait(1f);
		Assert.False(Named("LFParent").activeInHierarchy);
		Assert.Equal(30, PlayerPrefs.GetInt("TotalMoney"));
	}

	[Fact]
	public void StoreTakesOneClickUntilBillingAnswers()
	{
		Host.Load("Store");
		Host.Wait(0.2f);
		foreach (string button in new string[] { "btn2", "btn3" })
		{
			Rect rect = Named(button).guiTexture.GetScreenRect();
			// A single-frame press on btn3 while btn2's purchase is unanswered logs nothing, and
			// only the later tap goes through.
			Engine.Press(new Vector2(rect.x + 1f, rect.y + 1f));
			Engine.Frame(Host.Step);
		}
		Assert.Equal(1, Logged(Product + "5kcash"));
		Assert.Equal(0, Logged(Product + "10kcash"));
		Host.Tap("btn3");
		Assert.Equal(1, Logged(Product + "10kcash"));
	}

	[Fact]
	public void AlertBuysWhatTheLastAlertNamed()
	{
		NativeAlertExample.ShowAlert();
		NativeAlertExample.levelShowAlert();
		// Yes buys only what the later of two open alerts named.
		Host.Alert("Yes");
		Assert.Equal(0, Logged(Product + "unlockallvehicles"));
		Assert.Equal(1, Logged(Product + "unlockalllevels"));
	}

	[Fact]
	public void PauseStopsTimeAfterTheSlideInAndResumeRestartsIt()
	{
		Host.Load("Level2");
		Host.Tap("PauseHUD");
		Host.Wait(0.6f);
		// Time stops between 0.6 and 0.8 s. ColdLevel holds while paused and falls after Resume,
		// even when Resume comes mid slide-in.
		Assert.Equal(1f, Time.timeScale);
		Host.Wait(0.2f);
		Assert.Equal(0f, Time.timeScale);
		int cold = Manager.ColdLevel;
		Host.Wait(2f);
		Assert.Equal(cold, Manager.ColdLevel);
		Host.Tap("PResume");
		Assert.Equal(1f, Time.timeScale);
		Host.Wait(1f);
		Assert.True(Manager.ColdLevel < cold);
		Host.Tap("PauseHUD");
		Host.Wait(0.2f);
		Host.Tap("PResume");
		Host.Wait(1f);
		Assert.Equal(1f, Time.timeScale);
	}
}
