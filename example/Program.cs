// The host: stands in for the Unity player that would run this game. It builds each level in code, as its scene
// would, turns typed words into the game's button presses, runs frames and prints what a player would see.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	public const float FrameTime = 1f / 50f;

	private static readonly Vector3 hookStart = new Vector3(0f, -4.5f, 0f);

	public static void Main()
	{
		Load();
		Console.WriteLine(Status());
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out float seconds))
			{
				Wait(seconds);
			}
			else if (words.Length != 1 || !Press(words[0]))
			{
				Console.WriteLine("words: play, throw, pause, resume, next, skip, reset, quit, wait SECONDS");
			}
			Console.WriteLine(Status());
		}
	}

	/// <summary>
	/// Registers the levels in build order and loads the first, as the player does at launch.
	/// </summary>
	public static void Load()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		SceneManager.scenes.Clear();
		SceneManager.scenes.Add(("Play", () => Build(target: 30)));
		SceneManager.scenes.Add(("Level2", () => Build(target: 60)));
		SceneManager.LoadScene(0);
		Frames(1);
	}

	/// <summary>
	/// Presses a button of the scene, inside a frame as a click would be. False for an unknown word.
	/// </summary>
	public static bool Press(string word)
	{
		Action button = word switch
		{
			"play" => Find<GameplayManager>().Play,
			"throw" => Find<HookMove>().PhiDao,
			"pause" => Find<PauseController>().Pause,
			"resume" => Find<PauseController>().Resum,
			"next" => Find<GameplayManager>().NextLv,
			"skip" => Find<NextLevel>().NextLv,
			"reset" => Find<GameplayManager>().ResetBtn,
			"quit" => Find<NextLevel>().Quit,
			_ => null,
		};
		if (button == null)
		{
			return false;
		}
		button();
		Frames(1);
		return true;
	}

	public static void Wait(float seconds) => Frames((int)MathF.Round(seconds / FrameTime));

	private static void Frames(int count)
	{
		bool loaded = false;
		for (int i = 0; i < count && !Application.hasQuit; i++)
		{
			loaded = Engine.Frame(FrameTime);
		}
		// A level loaded at the end of the last frame gets one more, so that its Start has run.
		if (loaded)
		{
			Engine.Frame(FrameTime);
		}
	}

	public static T Find<T>() => Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);

	public static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

	public static string Status()
	{
		Scene scene = SceneManager.GetActiveScene();
		GameplayManager gameplay = Find<GameplayManager>();
		Transform hook = Find<HookMove>().transform;
		Color color = gameplay.textScore.color;
		float angle = MathF.Atan2(hook.rotation.z, hook.rotation.w) * 360f / MathF.PI;
		string shown = string.Join(",", new[] { "start", "win", "lose", "pause" }.Where(p => Find(p).activeInHierarchy));
		string fruit = string.Join(",", Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<ItemScript>() != null).Select(o => o.tag));
		return $"scene={scene.name}#{scene.buildIndex} time={Find("countdownText").GetComponent<Text>().text} score={gameplay.textScore.text} target={gameplay.ScoreLevelStart.text} color={color.r},{color.g},{color.b} shown={shown} timeScale={Time.timeScale} hook={hook.position.x:0.00},{hook.position.y:0.00}@{angle:0.0} rope={(hook.GetComponent<LineRenderer>().enabled ? "on" : "off")} player={(Find("Player").activeSelf ? "on" : "off")} fruit={fruit}";
	}

	/// <summary>
	/// Builds a level as its scene would: every script of the game, wired by the fields that the scene sets.
	/// Fruit lies on rays from the hook; the particle and burst prefabs are blank objects.
	/// </summary>
	private static void Build(int target)
	{
		new GameObject("AdManager").AddComponent<AdManager>();
		SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
		foreach (FieldInfo field in typeof(SoundManager).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		{
			field.SetValue(sound, new GameObject(field.Name).AddComponent<AudioSource>());
		}
		GameObject background = new GameObject("Background");
		background.AddComponent<SpriteRenderer>();
		background.AddComponent<ColorBroad>();
		GameObject burst = new GameObject("Burst");
		GameplayManager gameplay = new GameObject("GameplayManager").AddComponent<GameplayManager>();
		gameplay.scoreLevel = target;
		foreach (FieldInfo field in typeof(GameplayManager).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(Text)))
		{
			field.SetValue(gameplay, new GameObject(field.Name).AddComponent<Text>());
		}
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<Animator>();
		player.AddComponent<PlayerAnim>();
		Set(gameplay, "player", player);
		Set(gameplay, "PannelVaoGame", new GameObject("start"));
		Set(gameplay, "panel", new GameObject("win"));
		Set(gameplay, "panelthua", new GameObject("lose"));
		GameObject pause = new GameObject("pause");
		pause.SetActive(value: false);
		new GameObject("PauseController").AddComponent<PauseController>().pause = pause;
		new GameObject("NextLevel").AddComponent<NextLevel>();

		GameObject hook = Place("Hook", hookStart, 0.15f, "Player");
		hook.transform.parent = player.transform;
		hook.AddComponent<LineRenderer>();
		Set(hook.AddComponent<RopeReneder>(), "startPosition", Place("RopeStart", hookStart).transform);
		Set(hook.AddComponent<HookMove>(), "rotate_Speed", 40f);
		HookScript hookScript = hook.AddComponent<HookScript>();
		Transform itemHolder = Place("ItemHolder", hookStart).transform;
		itemHolder.parent = hook.transform;
		Set(hookScript, "itemHolder", itemHolder);
		hookScript.partycle = burst;
		hookScript.partiDestroy = burst;
		hookScript.Playerr = player;

		// cam, straight up, patrols along its ray; the others lie 14 degrees apart.
		foreach ((string tag, float angle, int score) in new[] { ("cam", 0f, 5), ("nho", -14f, 10), ("duahau", -28f, 10), ("dautay", -42f, 10), ("tao", 14f, 10), ("chanh", 28f, 10), ("taovang", 42f, 20) })
		{
			ItemScript item = Place(tag, Ray(angle, tag == "cam" ? 3f : 4.5f), 0.3f, tag).AddComponent<ItemScript>();
			item.party = burst;
			item.ScroreValue = score;
		}
		Patrol patrol = Find("cam").AddComponent<Patrol>();
		patrol.speed = 1f;
		patrol.statWaitTime = 1f;
		patrol.moveSpots = new[] { Place("Spot", Ray(0f, 2.5f)).transform, Place("Spot", Ray(0f, 3.5f)).transform };
		RDposition diamond = Place("Diamond", Ray(-54f, 3f), 0.3f, "diamon").AddComponent<RDposition>();
		diamond.rotationSpeed = 90f;
		diamond.rotationTime = 2f;

		// Each pickup lies on a fruit's ray, nearer the hook, and its projectile drops onto the fruit of the next ray.
		Pickup<FallEgg>(-14f, "Kiem", "Kiem", -28f, burst);
		Pickup<Muiten>(-28f, "Kiem", "MuiTen", -42f, burst);
		Pickup<Saobang>(-42f, "SaoBang", "Star", 14f, burst);
		Pickup<ThienThach>(14f, "ThienThac", "ThienThach", 28f, burst);
		Pickup<Star>(28f, "star", "Star", 42f, burst);
	}

	private static void Pickup<T>(float angle, string projectileField, string projectileTag, float targetAngle, GameObject burst) where T : MonoBehaviour, new()
	{
		GameObject pickup = Place(typeof(T).Name, Ray(angle, 2.5f), 0.2f);
		T script = pickup.AddComponent<T>();
		GameObject egg = new GameObject(typeof(T).Name + " egg");
		GameObject shell = new GameObject("Shell");
		shell.transform.parent = egg.transform;
		egg.AddComponent<Egg>().egg = shell;
		GameObject projectile = Place(typeof(T).Name + " projectile", new Vector3(Ray(targetAngle, 4.5f).x, 3f, 0f), 0.15f, projectileTag);
		projectile.transform.rotation = Quaternion.AngleAxis(-90f, Vector3.forward);
		projectile.AddComponent<Rigidbody2D>();
		projectile.AddComponent<Kiem>().speed = 5f;
		Set(script, projectileField, projectile);
		if (script is Star star)
		{
			// Star has no egg field: its egg is its child.
			egg.transform.parent = pickup.transform;
			star.Set = burst;
		}
		else
		{
			Set(script, "Egg", egg);
			Set(script, "partiDestroy", burst);
		}
	}

	private static GameObject Place(string name, Vector3 position, float radius = 0f, string tag = "Untagged")
	{
		GameObject gameObject = new GameObject(name) { tag = tag };
		gameObject.transform.position = position;
		if (radius > 0f)
		{
			gameObject.AddComponent<Collider2D>().radius = radius;
		}
		return gameObject;
	}

	// The point at that distance along the hook's up when it is turned by angle degrees.
	private static Vector3 Ray(float angle, float distance) => hookStart + Quaternion.AngleAxis(angle, Vector3.forward) * Vector3.up * distance;

	// As the scene loader does, this writes a serialized field, private or not.
	private static void Set(object target, string field, object value) => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}
