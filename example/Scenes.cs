// The game's scenes, built in code in build order (Unity would load them from its scene files).
// Textures, clips and materials are blank placeholders with names.
using UnityEngine;
using UnityStandIn;

/// <summary>
/// Scene builders that Engine.Flush runs while it gathers the new components; scripts are woken
/// only after the builder returns, so a script's Awake sees the whole scene.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Build indexes follow this order: Logo 0, PreMenu 1, LoadMenu 2, Level 3. PreMenu and
		// LoadMenu build the same objects and differ only in loadedLevelName.
		Engine.Register("Logo", Logo);
		Engine.Register("PreMenu", Menu);
		Engine.Register("LoadMenu", Menu);
		Engine.Register("Level", Level);
	}

	static void Logo()
	{
		GameObject logo = Make("Logo");
		logo.AddComponent<MeshRenderer>();
		logo.AddComponent<FadeLogo>();
		// Flush destroys every root object not marked kept when the next level loads, so Settings
		// and Analytics outlive the Logo scene only if DontDestroyOnLoad is called on them.
		Make("Settings").AddComponent<GameSettings>();
		Make("Analytics").AddComponent<UnityAnalyticsIntegration>();
	}

	static void Menu()
	{
		Make("ButtonPlay").AddComponent<ButtonPlay>();
		Make("AskForReview").AddComponent<AskForReview>();
		GameObject sounds = Make("Sounds");
		sounds.AddComponent<AudioSource>();
		sounds.AddComponent<Sounds>().click = new AudioClip { name = "click" };
		GameObject fade = Make("BlackFade");
		// The fade starts as fully transparent black.
		fade.AddComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 0f);
		fade.AddComponent<BlackFadeMenu>();
		GameObject cube = Make("Cube");
		cube.AddComponent<MeshRenderer>();
		cube.AddComponent<rotationCube>();
	}

	static void Level()
	{
		GameObject player = Make("Player");
		player.AddComponent<PlayerControl>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<BoxCollider2D>();

		HUD hud = Make("HUD").AddComponent<HUD>();
		hud.t_blue = HudText("t_blue");
		hud.t_green = HudText("t_green");
		hud.t_red = HudText("t_red");
		hud.t_yellow = HudText("t_yellow");
		hud.t_black = HudText("t_black");
		hud.t_hub_blue = Make("t_hub_blue").AddComponent<TextMesh>();
		hud.t_hub_green = Make("t_hub_green").AddComponent<TextMesh>();
		hud.t_hub_red = Make("t_hub_red").AddComponent<TextMesh>();
		hud.t_hub_yellow = Make("t_hub_yellow").AddComponent<TextMesh>();
		// Made inactive, so GameObject.Find skips them until they are switched on.
		hud.finalTextBlue = Make("finalTextBlue", null, false);
		hud.finalTextGreen = Make("finalTextGreen", null, false);
		hud.finalTextRed = Make("finalTextRed", null, false);
		hud.finalTextYellow = Make("finalTextYellow", null, false);
		// Four colours of 100 pieces each: 400 pieces plus four exits.
		Pieces<BluePiece>("Blue");
		Pieces<GreenPiece>("Green");
		Pieces<RedPiece>("Red");
		Pieces<YellowPiece>("Yellow");

		GameObject time = Make("t_time");
		time.AddComponent<TextMesh>();
		time.AddComponent<AudioSource>();
		Clock clock = time.AddComponent<Clock>();
		clock.alarmSound = new AudioClip { name = "alarm" };
		// The fade is inactive, so its FadeEndGame script is not woken with the scene; Awake and
		// OnEnable run when SetActive(true) reaches Engine.Activated.
		clock.fade = Make("fadeEndGame", null, false);
		clock.fade.AddComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 0f);
		clock.fade.AddComponent<FadeEndGame>();
		for(int i = 0; i < 6; i++)
		{
			clock.screenOutOfTime[i] = Make("outOfTime" + i, null, false);
		}
		clock.screenOutOfTime[0].AddComponent<Animator>();
		clock.screenOutOfTime[2].AddComponent<UnityEngine.UI.Button>();
		// A child of screen 2: its own activeSelf is true, but it stays inactive in the hierarchy
		// until screen 2 is switched on.
		Make("t_snoozeCount", clock.screenOutOfTime[2]).AddComponent<UnityEngine.UI.Text>();

		Make("Ad").AddComponent<Ads>();
		Make("IAP").AddComponent<Billing>();
		GameObject back = Make("BackButton");
		back.AddComponent<BackMenu>();
		// ButtonsManager hides this same BackButton object when its lockBack runs.
		Make("buttonsManager").AddComponent<ButtonsManager>().backButton = back;
		Make("ToMenuButton").AddComponent<ButtonToMenu>();

		GameObject memory = Make("MemoryText");
		memory.AddComponent<MeshRenderer>();
		textWhiteboard board = memory.AddComponent<textWhiteboard>();
		board.blackboard = memory;
		board.textObject = Make("MemoryLine", memory);
		board.textObject.AddComponent<TextMesh>();
		board.textC = Make("MemoryBox", memory);
		board.hud = Make("MemoryHud");

		GameObject wall = Make("back");
		wall.AddComponent<MeshRenderer>();
		changeTexture walls = wall.AddComponent<changeTexture>();
		walls.tex1 = new Texture2D { name = "wall1" };
		walls.tex2 = new Texture2D { name = "wall2" };
		walls.movingB = Make("movingBack");

		GameObject camera = Make("MainCamera");
		// The camera starts at z -10; CameraZoom's zoomIn tweens it to z -4 over three seconds.
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraZoom>().zoomZ = -4f;
		Make("PauseButton");

		// Each trigger carries a BoxCollider2D, which Engine.Touch needs before it reports a
		// contact.
		Trigger<Door>("Door").targetPos = new Vector2(120f, 30f);
		ColorPath paths = Trigger<ColorPath>("ColorPath");
		paths.clock = time;
		paths.redPath = Path("Red");
		paths.greenPath = Path("Green");
		paths.bluePath = Path("Blue");
		paths.yellowPath = Path("Yellow");
		Trigger<EndGame>("EndGame");
		Trigger<EndGame2>("EndGame2");

		GameObject gravityCube = Make("GravityCube");
		gravityCube.AddComponent<Rigidbody>();
		gravityCube.AddComponent<GravityCube>();
		GameObject platform = Make("InvisiblePlatform");
		platform.AddComponent<MeshRenderer>();
		platform.AddComponent<InvisiblePlatform>();
	}

	/// <summary>
	/// Parent is set before SetActive, so activeInHierarchy already counts an inactive parent; with
	/// no parent the object is a root, which a level load destroys unless kept.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// A HUD counter: an Animation beside the UI Text, of which the Text is returned.
	/// </summary>
	static UnityEngine.UI.Text HudText(string name)
	{
		GameObject o = Make(name);
		o.AddComponent<Animation>();
		return o.AddComponent<UnityEngine.UI.Text>();
	}

	static T Trigger<T>(string name) where T : Component, new()
	{
		GameObject o = Make(name);
		o.AddComponent<BoxCollider2D>();
		return o.AddComponent<T>();
	}

	/// <summary>The exit and the 100 pieces of a colour, named Blue1 to Blue100 and so on.</summary>
	static void Pieces<T>(string colour) where T : Component, new()
	{
		Make("exit" + colour);
		// Each piece also gets a child named with a Shape suffix, e.g. Blue7Shape under Blue7.
		for(int i = 1; i <= 100; i++)
		{
			GameObject piece = Make(colour + i);
			piece.AddComponent<BoxCollider2D>();
			piece.AddComponent<ParticleEmitter>();
			piece.AddComponent<AudioSource>();
			piece.AddComponent<T>();
			Make(colour + i + "Shape", piece);
		}
	}

	/// <summary>A colour's path: its ghost cube and ghost platform, real once "…Complete" is 1.</summary>
	static GameObject Path(string colour)
	{
		// For "Red": a root redPath with children RedGhostCube and RedGhostPlatform, both
		// conditioned on RedComplete.
		GameObject path = Make(colour.ToLower() + "Path");
		GameObject cube = Make(colour + "GhostCube", path);
		cube.AddComponent<MeshRenderer>();
		GhostCube ghost = cube.AddComponent<GhostCube>();
		ghost.matDefault = new Material { name = colour };
		ghost.condition = colour + "Complete";
		GameObject platform = Make(colour + "GhostPlatform", path);
		platform.AddComponent<BoxCollider2D>();
		platform.AddComponent<GhostPlatform>().condition = colour + "Complete";
		return path;
	}
}
