/*
 * Main menu. It sizes its buttons to the screen, springs them into place, pulses the rate and
 * no-ads buttons together, and handles taps. Play sets Loading.LevelToGo to "VehicleSel" and opens
 * the Loading scene, while Settings and Store load their scenes directly. The achievements and
 * leaderboard buttons only start sign-in while the player is signed out. OnEnable counts shows on
 * a static NativeAlertExample counter and raises its alert every third time.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{

	public GUITexture PlayButton;

	public GUITexture mGames;

	public GUITexture Settings;

	public GUITexture Store;

	public GUITexture Achieves;

	public GUITexture LBoard;

	public GUITexture Title;

	public GUITexture Rateus;

	public GUITexture noads;

	private bool increment;

	private float pulseScale;

	private float buildTexPageWidth = 1280f;

	private float buildTexPageHeight = 800f;

	private void OnEnable()
	{
		// OnEnable runs each time the component becomes enabled, including each load of this
		// scene.
		NativeAlertExample.noadsshowtimes++;
		if (NativeAlertExample.noadsshowtimes >= 3)
		{
			NativeAlertExample.noadsShowAlert();
			NativeAlertExample.noadsshowtimes = 0;
		}
	}

	private void Start()
	{
		// Sets timeScale back to 1 so that any earlier change, such as a pause, does not carry
		// into the menu.
		Time.timeScale = 1f;
		// runActions for the menu page runs only when gameConfigs.mee tests true.
		if (gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.MENU_page);
		}
		this.GuiTextureSizer(this.PlayButton, 251f, 103f);
		this.GuiTextureSizer(this.mGames, 251f, 103f);
		this.GuiTextureSizer(this.Settings, 251f, 103f);
		this.GuiTextureSizer(this.Store, 251f, 103f);
		this.GuiTextureSizer(this.Achieves, 76f, 80f);
		this.GuiTextureSizer(this.LBoard, 76f, 80f);
		this.GuiTextureSizer(this.Title, 644f, 520f);
		this.GuiTextureSizer(this.Rateus, 100f, 80f);
		this.GuiTextureSizer(this.noads, 100f, 80f);
		this.MenuBtnTween();
	}

	private void Update()
	{
		// Both buttons share one pulse value, so they scale in step.
		this.Rateus.transform.localScale = new Vector3(this.pulseScale, this.pulseScale, 1f);
		this.noads.transform.localScale = new Vector3(this.pulseScale, this.pulseScale, 1f);
		if (!this.increment)
		{
			this.pulseScale -= 0.008f * Time.deltaTime;
		}
		else
		{
			this.pulseScale += 0.008f * Time.deltaTime;
		}
		if (this.pulseScale > 0.008)
		{
			this.increment = false;
		}
		if (this.pulseScale < 0f)
		{
			this.increment = true;
		}
		// Taps here act on press, while LevelSelection acts on release. Each button check is
		// separate, so overlapping rectangles would all fire.
		if (Input.GetMouseButtonDown(0))
		{
			if (this.Rateus.GetScreenRect().Contains(Input.mousePosition))
			{
				base.print("Rateus");
				Application.OpenURL("market://details?id=com.daldalor.beachicecreamdelivery");
			}
			if (this.noads.GetScreenRect().Contains(Input.mousePosition))
			{
				base.print("noads");
				GoogleIAB.purchaseProduct("com.daldalor.beachicecreamdelivery.noads", "payload that gets stored and returned");
			}
			if (this.PlayButton.GetScreenRect().Contains(Input.mousePosition))
			{
				// Plays the "Button" clip from Resources at the position of the object tagged
				// MainCamera, so that clip and tag must exist.
				AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				Loading.LevelToGo = "VehicleSel";
				Application.LoadLevel("Loading");
			}
			if (this.Settings.GetScreenRect().Contains(Input.mousePosition))
			{
				AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				Application.LoadLevel("Settings");
			}
			if (this.Store.GetScreenRect().Contains(Input.mousePosition))
			{
				AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				Application.LoadLevel("Store");
			}
			if (this.mGames.GetScreenRect().Contains(Input.mousePosition))
			{
				base.print("MG");
				Application.OpenURL("market://search?q=pub:Example Studio");
			}
			if (this.Achieves.GetScreenRect().Contains(Input.mousePosition))
			{
				base.print("ach");
				// A first tap while signed out only starts authentication; the player must tap
				// again to see achievements.
				if (!PlayGameServices.isSignedIn())
				{
					PlayGameServices.authenticate();
				}
				else
				{
					PlayGameServices.showAchievements();
				}
			}
			if (this.LBoard.GetScreenRect().Contains(Input.mousePosition))
			{
				base.print("leader");
				if (!PlayGameServices.isSignedIn())
				{
					PlayGameServices.authenticate();
				}
				else
				{
					PlayGameServices.showLeaderboard(GSConfig.LB_1);
				}
			}
		}
	}

	/// <summary>
	/// The four main buttons stack at x 0.73 with y 0.61, 0.44, 0.27 and 0.1, and durations rise
	/// from 0.8 to 1.4 s so they settle top to bottom. The small icons sit along y 0.04.
	/// </summary>
	private void MenuBtnTween()
	{
		iTween.MoveTo(this.PlayButton.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.73,
			"y",
			0.61,
			"time",
			0.8,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Settings.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.73,
			"y",
			0.44,
			"time",
			1,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Store.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.73,
			"y",
			0.1,
			"time",
			1.4,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.mGames.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.73,
			"y",
			0.27,
			"time",
			1.2,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Achieves.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.04,
			"y",
			0.04,
			"time",
			1.2,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LBoard.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.14,
			"y",
			0.04,
			"time",
			1,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.noads.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.34,
			"y",
			0.04,
			"time",
			1.2,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Rateus.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.51,
			"y",
			0.04,
			"time",
			1,
			"easetype",
			iTween.EaseType.spring
		}));
	}

	private void GuiTextureSizer(GUITexture texture, float textureWidth, float textureHeight)
	{
		// Scales a size given for 1280x800 to the current screen. For example, 251x103 stays
		// 251x103 on 1280x800 and becomes 502x206 on 2560x1600.
		texture.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / this.buildTexPageWidth), Screen.height * (textureHeight / this.buildTexPageHeight));
	}
}
