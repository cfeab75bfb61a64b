/*
 * Shows a grid of level buttons with lock icons, springs them into place, and routes taps to the
 * Loading scene, the Store scene, the menu or an in-app purchase. The number of unlocked levels is
 * kept in PlayerPrefs under "TotalUnlockedlevels". Start seeds it to 1 and hides one lock per
 * unlocked level, and Update uses the same count to split taps between playable and locked
 * buttons. A chosen level reaches the Loading scene through the static Loading.LevelToGo, which is
 * set before that scene loads. Awake counts visits on a static NativeAlertExample counter and
 * raises its alert on every third visit.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{

	/// <summary>
	/// Pulse direction: true while pulseScale grows, false while it shrinks.
	/// </summary>
	private bool increment;

	/// <summary>
	/// Uniform scale applied to the unlock-all button each frame. It starts at 0 and stays roughly
	/// between 0 and 0.008.
	/// </summary>
	private float pulseScale;

	/// <summary>
	/// Level buttons in play order, where index i maps to scene "Level" + (i + 1). LevelSelTween
	/// and the click loops in Update address fifteen entries.
	/// </summary>
	public GUITexture[] Level;

	/// <summary>
	/// Lock overlays paired with Level by index. Start hides the first TotalUnlockedlevels of them.
	/// </summary>
	public GUITexture[] LevelLock;

	public GUITexture BG;

	public GUITexture unlockalllevels;

	/// <summary>
	/// Holds the 1-based number of the last tapped level, which is also saved to PlayerPrefs
	/// "Level".
	/// </summary>
	public static int ClickedLevel;

	public GUITexture HomeBtn;

	/// <summary>
	/// Reference layout size that GuiTextureSizer scales 1280x800 pixel sizes from.
	/// </summary>
	private float buildTexPageWidth = 1280f;

	private float buildTexPageHeight = 800f;

	private void Awake()
	{
		// The counter is a static on another type, so it keeps counting across scene loads.
		// Reaching 3 shows the alert and resets it, so the alert fires on the third, sixth and
		// later visits.
		NativeAlertExample.levelshowtimes++;
		if (NativeAlertExample.levelshowtimes >= 3)
		{
			NativeAlertExample.levelShowAlert();
			NativeAlertExample.levelshowtimes = 0;
		}
	}

	private void Start()
	{
		// GetInt returns 0 for a missing key, so a fresh install starts with one unlocked level
		// and level 1 is always playable.
		if (PlayerPrefs.GetInt("TotalUnlockedlevels") == 0)
		{
			PlayerPrefs.SetInt("TotalUnlockedlevels", 1);
		}
		this.GuiTextureSizer(this.BG, 960f, 600f);
		this.GuiTextureSizer(this.unlockalllevels, 208f, 110f);
		this.GuiTextureSizer(this.HomeBtn, 82f, 87f);
		for (int i = 0; i < this.Level.Length; i++)
		{
			this.GuiTextureSizer(this.Level[i], 76f, 80f);
		}
		for (int j = 0; j < this.LevelLock.Length; j++)
		{
			this.GuiTextureSizer(this.LevelLock[j], 52f, 52f);
		}
		// With a stored count of 3, locks 0, 1 and 2 are disabled and locks 3 onward stay visible.
		for (int k = 0; k < PlayerPrefs.GetInt("TotalUnlockedlevels"); k++)
		{
			this.LevelLock[k].enabled = false;
		}
		this.LevelSelTween();
		base.Invoke("ShowAd", 0.85f);
	}

	private void ShowAd()
	{
	}

	private void Update()
	{
		// The pulse scale oscillates between about 0 and 0.008 at 0.008 per second, so one swing
		// takes about one second.
		this.unlockalllevels.transform.localScale = new Vector3(this.pulseScale, this.pulseScale, 1f);
		if (!this.increment)
		{
			this.pulseScale -= 0.008f * Time.deltaTime;
		}
		else
		{
			this.pulseScale += 0.008f * Time.deltaTime;
		}
		// The bounds check runs after the step, so the scale can overshoot 0.008 or dip below 0 by
		// one frame's step before reversing.
		if (this.pulseScale > 0.008)
		{
			this.increment = false;
		}
		if (this.pulseScale < 0f)
		{
			this.increment = true;
		}
		// Taps act on mouse release and are ignored while WebViewTest.ismoreGamesShowing is set,
		// so presses on that overlay do not reach these buttons.
		if (Input.GetMouseButtonUp(0) && !WebViewTest.ismoreGamesShowing)
		{
			// With a count of 3, indices 0 to 2 are playable; tapping index 2 sets LevelToGo to
			// "Level3" and loads Loading. The statements after LoadLevel still run in this call,
			// so ClickedLevel becomes 3 and is saved.
			for (int i = 0; i < PlayerPrefs.GetInt("TotalUnlockedlevels"); i++)
			{
				if (this.Level[i].GetScreenRect().Contains(Input.mousePosition))
				{
					Loading.LevelToGo = "Level" + (i + 1);
					Application.LoadLevel("Loading");
					LevelSelection.ClickedLevel = i + 1;
					PlayerPrefs.SetInt("Level", LevelSelection.ClickedLevel);
				}
			}
			// Buttons from the unlocked count up to index 14 are locked, and tapping one opens the
			// Store scene instead.
			for (int j = PlayerPrefs.GetInt("TotalUnlockedlevels"); j < 15; j++)
			{
				if (this.Level[j].GetScreenRect().Contains(Input.mousePosition))
				{
					Application.LoadLevel("Store");
					base.print("store");
				}
			}
			if (this.HomeBtn.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("menu");
			}
			if (this.unlockalllevels.GetScreenRect().Contains(Input.mousePosition))
			{
				base.print("Unlckalllevels");
				// Starts a purchase through GoogleIAB with a fixed product id and a fixed payload
				// string.
				GoogleIAB.purchaseProduct("com.daldalor.beachicecreamdelivery.unlockalllevels", "payload that gets stored and returned");
			}
		}
	}

	/// <summary>
	/// Moves the background, buttons and locks to fixed screen-fraction positions with spring
	/// easing. Buttons form three rows at y 0.63, 0.43 and 0.23 with five columns each. Durations
	/// rise from 1 to 1.8 s across the columns, so each row settles left to right.
	/// </summary>
	private void LevelSelTween()
	{
		iTween.MoveTo(this.BG.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.127,
			"y",
			0.13,
			"time",
			1,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Level[0].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.175,
			"y",
			0.63,
			"time",
			1,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Level[1].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.32,
			"y",
			0.63,
			"time",
			1.2,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Level[2].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.475,
			"y",
			0.63,
			"time",
			1.4,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Level[3].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.62,
			"y",
			0.63,
			"time",
			1.6,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Level[4].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.77,
			"y",
			0.63,
			"time",
			1.8,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Level[5].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.175,
			"y",
			0.43,
			"time",
			1,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Level[6].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.32,
			"y",
			0.43,
			"time",
			1.2,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Level[7].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.475,
			"y",
			0.43,
			"time",
			1.4,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Level[8].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.62,
			"y",
			0.43,
			"time",
			1.6,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Level[9].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.77,
			"y",
			0.43,
			"time",
			1.8,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Level[10].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.175,
			"y",
			0.23,
			"time",
			1,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Level[11].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.32,
			"y",
			0.23,
			"time",
			1.2,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Level[12].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.475,
			"y",
			0.23,
			"time",
			1.4,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Level[13].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.62,
			"y",
			0.23,
			"time",
			1.6,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Level[14].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.77,
			"y",
			0.23,
			"time",
			1.8,
			"easetype",
			iTween.EaseType.spring
		}));
		// Each lock uses the same duration as the button under it and sits a little higher (y
		// 0.65, 0.45, 0.25), so it lands on its button.
		iTween.MoveTo(this.LevelLock[0].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.175,
			"y",
			0.65,
			"time",
			1,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LevelLock[1].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.329,
			"y",
			0.65,
			"time",
			1.2,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LevelLock[2].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.484,
			"y",
			0.65,
			"time",
			1.4,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LevelLock[3].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.629,
			"y",
			0.65,
			"time",
			1.6,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LevelLock[4].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.779,
			"y",
			0.65,
			"time",
			1.8,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LevelLock[5].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.184,
			"y",
			0.45,
			"time",
			1,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LevelLock[6].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.329,
			"y",
			0.45,
			"time",
			1.2,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LevelLock[7].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.484,
			"y",
			0.45,
			"time",
			1.4,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LevelLock[8].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.629,
			"y",
			0.45,
			"time",
			1.6,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LevelLock[9].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.779,
			"y",
			0.45,
			"time",
			1.8,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LevelLock[10].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.184,
			"y",
			0.25,
			"time",
			1,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LevelLock[11].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.329,
			"y",
			0.25,
			"time",
			1.2,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LevelLock[12].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.484,
			"y",
			0.25,
			"time",
			1.4,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LevelLock[13].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.629,
			"y",
			0.25,
			"time",
			1.6,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LevelLock[14].gameObject, iTween.Hash(new object[]
		{
			"x",
			0.779,
			"y",
			0.25,
			"time",
			1.8,
			"easetype",
			iTween.EaseType.spring
		}));
	}

	/// <summary>
	/// Width and height are scaled separately by screen size over 1280x800. For example, a 76x80
	/// button on a 1920x1080 screen becomes 114x108 pixels, so the aspect ratio changes on screens
	/// that are not 16:10. The inset starts at the transform position.
	/// </summary>
	private void GuiTextureSizer(GUITexture texture, float textureWidth, float textureHeight)
	{
		texture.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / this.buildTexPageWidth), Screen.height * (textureHeight / this.buildTexPageHeight));
	}
}
