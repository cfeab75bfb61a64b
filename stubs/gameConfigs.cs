// Stand-in for the ad and share SDK (gameConfigs, GameConfigs2015, WebViewTest), an ad service:
// it logs the ad or the share it would show, and no ad once no ads is bought.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;

	/// <summary>
	/// The PlayerPrefs key that holds "true" once no ads is bought.
	/// </summary>
	public static string NoAdsDone = "NoAdsDone";

	public static string MENU_page = "MENU_page";

	public static string INGAME_page = "INGAME_page";

	public static string LEVELCOMPLETE_page = "LEVELCOMPLETE_page";

	public static string LEVELFAIL_page = "LEVELFAIL_page";

	private void Awake()
	{
		mee = this;
		DontDestroyOnLoad(gameObject);
	}

	public void runActions(string page)
	{
		if (PlayerPrefs.GetString(NoAdsDone) != "true")
		{
			Debug.Log("Ad shown for " + page);
		}
	}

	public void shareFBMessenger(string text)
	{
		Debug.Log("Share on Messenger: " + text);
	}

	public void shareWhatsapp(string text)
	{
		Debug.Log("Share on WhatsApp: " + text);
	}

	public void shareTwitter(string text)
	{
		Debug.Log("Share on Twitter: " + text);
	}
}

public static class GameConfigs2015
{
	public static void shareNew()
	{
		Debug.Log("Share on the share sheet");
	}
}

public static class WebViewTest
{
	public static bool ismoreGamesShowing;
}
