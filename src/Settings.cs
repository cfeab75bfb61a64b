/*
 * Settings screen. It scales its widgets, springs four buttons into a row at y 0.18, pulses the
 * more-games button while it is visible, and handles taps for home, more games and share. The
 * Sound button is only sized and moved here and has no tap handling in this class.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{

	public GUITexture BG;

	public GUITexture Home;

	public GUITexture Share;

	public GUITexture mGames;

	public GUITexture Sound;

	private bool increment;

	private float pulseScale;

	private float buildTexPageWidth = 1280f;

	private float buildTexPageHeight = 800f;

	private void Start()
	{
		this.GuiTextureSizer(this.BG, 960f, 580f);
		this.GuiTextureSizer(this.Home, 76f, 80f);
		this.GuiTextureSizer(this.Share, 76f, 80f);
		this.GuiTextureSizer(this.mGames, 76f, 80f);
		this.GuiTextureSizer(this.Sound, 76f, 80f);
		this.SettingTween();
	}

	private void Update()
	{
		// The pulse only advances while the more-games button is shown, so the scale freezes
		// when it is hidden.
		if (this.mGames.enabled && this.mGames.gameObject.activeInHierarchy)
		{
			this.mGames.transform.localScale = new Vector3(this.pulseScale, this.pulseScale, 1f);
			if (!this.increment)
			{
				// The peak here is 0.005 at 0.005 per second, so each swing takes about one
				// second.
				this.pulseScale -= 0.005f * Time.deltaTime;
			}
			else
			{
				this.pulseScale += 0.005f * Time.deltaTime;
			}
			if (this.pulseScale > 0.005)
			{
				this.increment = false;
			}
			if (this.pulseScale < 0f)
			{
				this.increment = true;
			}
		}
		// Taps act on press, and each button is checked separately.
		if (Input.GetMouseButtonDown(0))
		{
			if (this.Home.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("Menu");
			}
			if (this.mGames.GetScreenRect().Contains(Input.mousePosition))
			{
				base.print("mg");
				Application.OpenURL("market://search?q=pub:Example Studio");
			}
			if (this.Share.GetScreenRect().Contains(Input.mousePosition))
			{
				// Sharing is left entirely to GameConfigs2015.shareNew.
				GameConfigs2015.shareNew();
			}
		}
	}

	/// <summary>
	/// Home and Share take 1.8 s and the middle two take 1.6 s, so the outer buttons settle last.
	/// </summary>
	private void SettingTween()
	{
		iTween.MoveTo(this.Home.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.27,
			"y",
			0.18,
			"time",
			1.8,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Sound.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.4,
			"y",
			0.18,
			"time",
			1.6,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.mGames.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.53,
			"y",
			0.18,
			"time",
			1.6,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.Share.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.66,
			"y",
			0.18,
			"time",
			1.8,
			"easetype",
			iTween.EaseType.spring
		}));
	}

	private void GuiTextureSizer(GUITexture texture, float textureWidth, float textureHeight)
	{
		// Scales 1280x800 layout sizes to the screen; a 76x80 button on 640x400 becomes 38x40.
		texture.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / this.buildTexPageWidth), Screen.height * (textureHeight / this.buildTexPageHeight));
	}
}
