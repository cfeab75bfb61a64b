/*
 * Starts Play Games services when the component starts, records a successful sign-in in a static
 * flag, and unlocks one of five achievements from a saved unlocked-level count, with the sign-in
 * handler added in Start and removed in OnDisable.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour
{

    public static string LB_1 = "YOUR_LEADERBOARD_ID", ACH_1 = "YOUR_ACHIEVEMENT_ID_1", ACH_2 = "YOUR_ACHIEVEMENT_ID_2", ACH_3 = "YOUR_ACHIEVEMENT_ID_3", ACH_4 = "YOUR_ACHIEVEMENT_ID_4", ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
    /// <summary>
    /// Stays false until the authentication event fires; nothing here sets it back.
    /// </summary>
    public static bool isSignG;
    // Use this for initialization
    void Start()
    {
        PlayGameServices.init("YOUR_PLAY_GAMES_APP_ID", true, true, true);
			GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
    }
	// Update is called once per frame
	void Update () {

	}

	private void OnDisable()
	{
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
	}

	void authenticationSucceededEvent( string param )
	{
		isSignG = true;
	}


    /// <summary>
    /// Reads the saved count (0 if unset) and unlocks only on exact matches, so 4 unlocks ACH_2
    /// while 5 or 12 unlock nothing; isSignG is not checked.
    /// </summary>
    public static void checkAchievments()
    {
        if(PlayerPrefs.GetInt("TotalUnlockedlevels") == 2)
        {
            PlayGameServices.unlockAchievement(ACH_1, true);
        }else if (PlayerPrefs.GetInt("TotalUnlockedlevels") == 4)
        {
            PlayGameServices.unlockAchievement(ACH_2, true);
        }
        else if (PlayerPrefs.GetInt("TotalUnlockedlevels") == 6)
        {
            PlayGameServices.unlockAchievement(ACH_3, true);
        }
        else if (PlayerPrefs.GetInt("TotalUnlockedlevels") == 8)
        {
            PlayGameServices.unlockAchievement(ACH_4, true);
        }
        else if (PlayerPrefs.GetInt("TotalUnlockedlevels") == 10)
        {
            PlayGameServices.unlockAchievement(ACH_5, true);
        }

    }
}
