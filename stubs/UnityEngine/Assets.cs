// Stand-in for Unity 4's UnityEngine (not Unity's code): GUI elements, renderers, physics bodies
// and audio, blank: nothing is drawn or heard, and what plays is logged.
namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public Color color;

		public Texture texture;

		/// <summary>
		/// The pixel rect from the bottom left: the position in screen fractions, the pixel inset,
		/// and the scale in screen fractions centred on the position.
		/// </summary>
		public Rect GetScreenRect()
		{
			Vector3 position = transform.position;
			Vector3 scale = transform.localScale;
			return new Rect(position.x * Screen.width + pixelInset.x - scale.x * Screen.width / 2f, position.y * Screen.height + pixelInset.y - scale.y * Screen.height / 2f, pixelInset.width + scale.x * Screen.width, pixelInset.height + scale.y * Screen.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;

		public int fontSize;

		public Color color;
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool loop;

		public void Play()
		{
			Debug.Log("Play " + (clip ? clip.name : "no clip"));
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("PlayClipAtPoint " + (clip ? clip.name : "no clip"));
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}
