/*
 * Sound toggle on the object's own GUITexture, which stores "On" or "Off" in PlayerPrefs "Sound".
 * Start seeds "On" once per install, then applies the saved state to AudioListener.volume and the
 * texture. Each tap flips the stored state, the volume and the texture together.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour
{

	public Texture onTexture;

	public Texture OffTexture;

	private void Start()
	{
		this.FirstTimeSoundOn();
		this.CheckSound();
	}

	private void Update()
	{
		if (base.transform.guiTexture.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			Debug.Log("SoundClicked");
			this.SwitchSound();
		}
	}

	private void FirstTimeSoundOn()
	{
		// "OneTimeSoundCheck" reads 0 only before the first run, so a later "Off" survives
		// restarts.
		if (PlayerPrefs.GetInt("OneTimeSoundCheck") == 0)
		{
			Debug.Log("SoundOn");
			PlayerPrefs.SetString("Sound", "On");
			PlayerPrefs.SetInt("OneTimeSoundCheck", 1);
			AudioListener.volume = 1f;
		}
	}

	private void CheckSound()
	{
		// Any value other than "On" mutes.
		if (PlayerPrefs.GetString("Sound") != "On")
		{
			AudioListener.volume = 0f;
			base.transform.guiTexture.texture = this.OffTexture;
		}
		else
		{
			AudioListener.volume = 1f;
			base.transform.guiTexture.texture = this.onTexture;
		}
	}

	private void SwitchSound()
	{
		// The new state is saved so that CheckSound restores it on the next Start.
		if (PlayerPrefs.GetString("Sound") != "On")
		{
			base.transform.guiTexture.texture = this.onTexture;
			Debug.Log("On");
			PlayerPrefs.SetString("Sound", "On");
			AudioListener.volume = 1f;
		}
		else
		{
			AudioListener.volume = 0f;
			base.transform.guiTexture.texture = this.OffTexture;
			PlayerPrefs.SetString("Sound", "Off");
			Debug.Log("Off");
		}
	}
}
