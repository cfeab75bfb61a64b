/*
 * Shows a loading screen, then moves on to the scene named in the static LevelToGo, which the
 * calling scene sets before it loads "Loading". On the first ever trip to "Level3", tracked by
 * PlayerPrefs "adsshown", it shows an image with play and close buttons instead and waits for a
 * tap; close continues to the level. While the screen is up, the Loader bar cycles through four
 * frames every 0.4 s and fades its alpha between about 0.2 and 0.8.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{

	public GUITexture ad_img;

	public GUITexture play;

	public GUITexture close;

	public GUITexture BG;

	public GUITexture Loader;

	public Texture[] LoaderImg;

	private int LoaderIndex;

	private int TextIndex;

	public Color LoaderColor;

	public float alpha;

	public bool increment;

	public static bool intoGame;

	public GUIText TaskText;

	public GUIText taskTitle;

	private string TaskRef;

	private string TypeText;

	private float TimeGap;

	/// <summary>
	/// Name of the scene to load next. LevelSelection and MainMenu set it.
	/// </summary>
	public static string LevelToGo = string.Empty;

	private float buildTexPageWidth = 1280f;

	private float buildTexPageHeight = 800f;

	private void Start()
	{
		this.alpha = 0.5f;
		this.LoaderIndex = 1;
		base.InvokeRepeating("UpdateLoader", 0f, 0.4f);
		this.GuiTextureSizer(this.ad_img, 1280f, 800f);
		this.GuiTextureSizer(this.play, 128f, 128f);
		this.GuiTextureSizer(this.close, 84f, 84f);
		this.GuiTextureSizer(this.BG, 1280f, 800f);
		this.GuiTextureSizer(this.Loader, 248f, 24f);
		this.TimeGap = 0f;
		this.TextIndex = 0;
		Debug.Log(Loading.LevelToGo);
		// The flag is saved before the panel is shown, so only the first visit to Level3 shows it
		// and later visits load straight away.
		if (Loading.LevelToGo == "Level3")
		{
			if (PlayerPrefs.GetInt("adsshown") == 0)
			{
				PlayerPrefs.SetInt("adsshown", 1);
				this.BG.gameObject.SetActive(false);
				this.Loader.gameObject.SetActive(false);
				this.ad_img.gameObject.SetActive(true);
				this.play.gameObject.SetActive(true);
				this.close.gameObject.SetActive(true);
			}
			else
			{
				this.ad_img.gameObject.SetActive(false);
				this.play.gameObject.SetActive(false);
				this.close.gameObject.SetActive(false);
				Application.LoadLevel(Loading.LevelToGo);
			}
		}
		// Every other target hides the panel and loads immediately.
		if (Loading.LevelToGo != "Level3")
		{
			this.ad_img.gameObject.SetActive(false);
			this.play.gameObject.SetActive(false);
			this.close.gameObject.SetActive(false);
			Application.LoadLevel(Loading.LevelToGo);
		}
	}

	private void Update()
	{
		// While the image is active, tapping it or the play button opens an external link through
		// OpenURL and stays in this scene.
		if (Input.GetMouseButtonDown(0) && this.ad_img.GetScreenRect().Contains(Input.mousePosition) && this.ad_img.gameObject.active)
		{
			Application.OpenURL("market://details?id=com.daldalor.beachicecreamdelivery2");
		}
		if (Input.GetMouseButtonDown(0) && this.play.GetScreenRect().Contains(Input.mousePosition) && this.ad_img.gameObject.active)
		{
			Application.OpenURL("market://details?id=com.daldalor.beachicecreamdelivery2");
		}
		if (Input.GetMouseButtonDown(0) && this.close.GetScreenRect().Contains(Input.mousePosition) && this.close.gameObject.active)
		{
			Application.LoadLevel(Loading.LevelToGo);
		}
		// Alpha moves 0.5 per second and turns around past 0.8 and below 0.2, so one full fade
		// takes about 1.2 s each way.
		this.LoaderColor.a = this.alpha;
		this.Loader.color = this.LoaderColor;
		if (!this.increment)
		{
			this.alpha -= 0.5f * Time.deltaTime;
		}
		else
		{
			this.alpha += 0.5f * Time.deltaTime;
		}
		if (this.alpha > 0.8)
		{
			this.increment = false;
		}
		if (this.alpha < 0.2)
		{
			this.increment = true;
		}
	}

	private void GuiTextureSizer(GUITexture texture, float textureWidth, float textureHeight)
	{
		texture.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / this.buildTexPageWidth), Screen.height * (textureHeight / this.buildTexPageHeight));
	}

	private void UpdateLoader()
	{
		// The index cycles 2, 3, 4, 1, ... and is read as index - 1, so LoaderImg needs at least
		// four textures.
		this.LoaderIndex++;
		if (this.LoaderIndex > 4)
		{
			this.LoaderIndex = 1;
		}
		this.Loader.texture = this.LoaderImg[this.LoaderIndex - 1];
	}

	private void GoToLevel()
	{
		// Clears the static intoGame flag before loading the target scene.
		Loading.intoGame = false;
		Application.LoadLevel(Loading.LevelToGo);
	}
}
