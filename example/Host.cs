// The host's part, which the Unity player plays for the game: it builds each scene
// in code, with the scripts of src/ attached and their inspector fields filled,
// runs frames of 0.1 s and feeds taps. The example and the tests drive the game through it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host
{
	public const float Step = 0.1f;

	/// <summary>
	/// A new run: clears the engine, loads Menu and lets its buttons spring in for 2 s.
	/// </summary>
	public static void Start()
	{
		Engine.Reset(Build);
		Load("Menu");
		Wait(2f);
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Step); i++)
		{
			Engine.Frame(Step);
		}
	}

	/// <summary>
	/// Presses for one frame, then releases for one, at the centre of the active object's GUITexture.
	/// </summary>
	public static void Tap(string name)
	{
		GameObject target = GameObject.Find(name);
		if (!target || !target.guiTexture)
		{
			throw new ArgumentException("no active GUITexture named " + name);
		}
		Rect rect = target.guiTexture.GetScreenRect();
		Vector2 centre = new Vector2(rect.x + rect.width / 2f, rect.y + rect.height / 2f);
		Engine.Press(centre);
		Engine.Frame(Step);
		Engine.Release(centre);
		Engine.Frame(Step);
	}

	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame(Step);
	}

	/// <summary>
	/// Sets a public field of a script on the object, as the inspector does.
	/// </summary>
	public static void Set(string name, string field, string value)
	{
		foreach (Component component in Named(name).components)
		{
			FieldInfo info = component.GetType().GetField(field);
			if (info != null)
			{
				info.SetValue(component, Convert.ChangeType(value, info.FieldType, CultureInfo.InvariantCulture));
				return;
			}
		}
		throw new ArgumentException("no field " + field + " on " + name);
	}

	/// <summary>
	/// UnitySendMessage, as native code sends it.
	/// </summary>
	public static void Send(string name, string method)
	{
		Named(name).SendMessage(method);
	}

	public static void Alert(string button)
	{
		NativeAlertListener.Answer(button);
	}

	public static string Show(string name)
	{
		GameObject target = Named(name);
		string shown = name + ": " + (target.activeInHierarchy ? "active" : "inactive");
		GUITexture texture = target.guiTexture;
		if (texture)
		{
			Rect rect = texture.GetScreenRect();
			shown += string.Format(CultureInfo.InvariantCulture, ", rect ({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#}), texture {4}", rect.x, rect.y, rect.width, rect.height, texture.texture ? texture.texture.name : "none");
		}
		GUIText text = target.guiText;
		if (text)
		{
			shown += ", text \"" + text.text + "\"";
		}
		Behaviour element = (Behaviour)texture ?? text;
		return shown + (element && !element.enabled ? ", hidden" : string.Empty);
	}

	/// <summary>
	/// The active object of that name, else any.
	/// </summary>
	private static GameObject Named(string name)
	{
		GameObject target = GameObject.Find(name) ?? Engine.objects.Find(o => o.name == name);
		if (!target)
		{
			throw new ArgumentException("no object named " + name);
		}
		return target;
	}

	/// <summary>
	/// Builds the named scene, case-insensitively, and returns its own name; a scene whose script
	/// this project does not hold loads empty.
	/// </summary>
	private static string Build(string scene)
	{
		int first = Engine.objects.Count;
		int level;
		switch (scene.ToLowerInvariant())
		{
			case "menu":
				scene = "Menu";
				Camera();
				GameObject menu = Make("MainMenu", null);
				Textures(menu, "PlayButton", "mGames", "Settings", "Store", "Achieves", "LBoard", "Title", "Rateus", "noads");
				menu.AddComponent<MainMenu>();
				Make("GSConfig", null).AddComponent<GSConfig>();
				Make("NativeAlertExample", null).AddComponent<NativeAlertExample>();
				Make("gameConfigs", null).AddComponent<gameConfigs>();
				break;
			case "settings":
				scene = "Settings";
				GameObject settings = Make("Settings", null);
				Texture("BG", settings, 0.125f, 0.1f);
				Textures(settings, "Home", "Share", "mGames");
				settings.AddComponent<Settings>();
				Texture("Sound", settings, 0f, 0f).gameObject.AddComponent<SoundOnOff>();
				break;
			case "store":
				scene = "Store";
				GameObject store = Make("JStore", null);
				for (int i = 1; i <= 6; i++)
				{
					Texture("btn" + i, store, 0.05f + 0.15f * (i - 1), 0.4f).pixelInset = new Rect(0f, 0f, 150f, 100f);
				}
				store.AddComponent<JStore>();
				break;
			case "levelselection":
				scene = "LevelSelection";
				GameObject selection = Make("LevelSelection", null);
				Textures(selection, "BG");
				Texture("unlockalllevels", selection, 0.4f, 0.02f);
				Texture("HomeBtn", selection, 0.02f, 0.85f);
				LevelSelection levels = selection.AddComponent<LevelSelection>();
				levels.Level = new GUITexture[15];
				levels.LevelLock = new GUITexture[15];
				for (int i = 0; i < 15; i++)
				{
					levels.Level[i] = Texture("L" + (i + 1), selection, 0f, 0f);
					levels.LevelLock[i] = Texture("Lock" + (i + 1), selection, 0f, 0f);
				}
				Make("NativeAlertExample", null).AddComponent<NativeAlertExample>();
				break;
			case "loading":
				scene = "Loading";
				GameObject loading = Make("Loading", null);
				Textures(loading, "ad_img", "BG");
				Texture("play", loading, 0.45f, 0.1f);
				Texture("close", loading, 0.9f, 0.85f);
				Texture("Loader", loading, 0.4f, 0.2f);
				loading.AddComponent<Loading>().LoaderImg = Assets<Texture>("LoaderImg", 4);
				break;
			default:
				if (scene.ToLowerInvariant().StartsWith("level") && int.TryParse(scene.Substring(5), out level) && level >= 1 && level <= 15)
				{
					scene = "Level" + level;
					Level(level);
				}
				break;
		}
		Wire(Engine.objects.GetRange(first, Engine.objects.Count - first));
		return scene;
	}

	private static void Level(int level)
	{
		Camera();
		GameObject player = Make("Player", null);
		player.AddComponent<Rigidbody>();
		Make("JackDress", player).AddComponent<Renderer>();
		Make("JackCap", player).AddComponent<Renderer>();
		GameObject[] fronts = new GameObject[5];
		GameObject[] bodies = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			fronts[i] = Make("Front" + (i + 1), player);
			bodies[i] = Make("Body" + (i + 1), player);
		}
		GameObject inGame = Make("inGame", null);
		Textures(inGame, "TimerBG", "DollerBG", "TaskBG", "PauseHUD", "CoolBar", "CoolBarFrame", "FreezNow");
		Texture("CoolingDown", inGame, 0f, 0f).enabled = false;
		Texts(inGame, "TaskText", "SalesText", "AlertText", "CooldLevel");
		GameObject pause = Make("PParent", null);
		Textures(pause, "PBG", "PHome", "PResume", "PStore", "PRestart", "PMgames");
		Texture("PSettings", pause, 0.62f, 0.47f).pixelInset = new Rect(0f, 0f, 82f, 87f);
		Texture("PSound", pause, 0f, 0f).gameObject.AddComponent<SoundOnOff>();
		GameObject complete = Make("LCParent", null);
		Textures(complete, "LCBG", "LCNext", "LCHome", "LCStore", "LCmGames", "LCAcheive", "LCLdb", "LCFb", "LCWapp", "LCFMsg", "LCTwtr");
		Texture("beach2", complete, 0.6f, 0.45f);
		Texts(complete, "LCMoney", "LCTotalSales");
		GameObject fail = Make("LFParent", null);
		Textures(fail, "LFBG", "LFRetry", "LFHome", "LFStore", "LFmGames", "LFAcheive", "LFShare");
		Texts(fail, "LFMoney", "LFTotalSales");
		if (level == 1)
		{
			Textures(null, "Help", "Start");
		}
		GameManager manager = player.AddComponent<GameManager>();
		manager.TargetSale = 3;
		manager.JacKDressMat = Assets<Material>("JacKDressMat", 5);
		manager.JackCapMat = Assets<Material>("JackCapMat", 5);
		manager.FrontParts = fronts;
		manager.BodyParts = bodies;
	}

	private static void Camera()
	{
		GameObject camera = Make("MainCamera", null);
		camera.tag = "MainCamera";
		camera.AddComponent<AudioSource>().loop = true;
	}

	private static GameObject Make(string name, GameObject parent)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent ? parent.transform : null;
		return made;
	}

	/// <summary>
	/// A GUITexture with a blank texture of its name, made with localScale (0, 0, 1) as the
	/// editor makes them.
	/// </summary>
	private static GUITexture Texture(string name, GameObject parent, float x, float y)
	{
		GUITexture texture = Make(name, parent).AddComponent<GUITexture>();
		texture.transform.localScale = new Vector3(0f, 0f, 1f);
		texture.transform.position = new Vector3(x, y, 0f);
		texture.texture = new Texture { name = name };
		return texture;
	}

	private static void Textures(GameObject parent, params string[] names)
	{
		foreach (string name in names)
		{
			Texture(name, parent, 0f, 0f);
		}
	}

	private static void Texts(GameObject parent, params string[] names)
	{
		foreach (string name in names)
		{
			Make(name, parent).AddComponent<GUIText>();
		}
	}

	private static T[] Assets<T>(string name, int count) where T : UnityEngine.Object, new()
	{
		T[] assets = new T[count];
		for (int i = 0; i < count; i++)
		{
			assets[i] = new T { name = name + (i + 1) };
		}
		return assets;
	}

	/// <summary>
	/// Fills each script's empty inspector fields: an object, or its component, of the field's
	/// name in the scene; an asset (texture, material, clip) blank and of the field's name.
	/// </summary>
	private static void Wire(List<GameObject> scene)
	{
		foreach (GameObject holder in scene)
		{
			foreach (MonoBehaviour script in holder.components.FindAll(c => c is MonoBehaviour))
			{
				foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					Type type = field.FieldType;
					GameObject named = scene.Find(o => o.name == field.Name);
					if (field.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(type))
					{
						continue;
					}
					if (type == typeof(GameObject))
					{
						field.SetValue(script, named);
					}
					else if (typeof(Component).IsAssignableFrom(type))
					{
						field.SetValue(script, named == null ? null : named.components.Find(c => type.IsInstanceOfType(c)));
					}
					else
					{
						UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
						asset.name = field.Name;
						field.SetValue(script, asset);
					}
				}
			}
		}
	}
}
