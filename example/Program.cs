// The host: it does Unity's part, building the menu (scene 0) and the level (scene 1) as a designer
// would, and playing them from typed commands at 50 frames a second of game time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Loads scene 0 before any command is read, so the first command already acts on the menu.
Game.Start();
string line;
while ((line = Console.ReadLine()) != null && Game.Run(line)) { }
// Prints only when the game itself quit, not when the input simply ran out.
if (PlayerLoop.quit) Console.WriteLine("Quit");

public static class Game
{
	/// <summary>
	/// Both the horse and every patrol point use this height, so the whole ride stays level.
	/// </summary>
	const float HorseY = -68.35529f;
	/// <summary>
	/// Menu sets this each time scene 0 is built, and the press command reads it.
	/// </summary>
	static mainmenu menu;

	public static void Start()
	{
		// The list index is the scene index that PlayerLoop.Load and Application.LoadLevel use: 0
		// builds the menu and 1 builds the level.
		SceneManager.scenes = new List<Action> { Menu, Level };
		PlayerLoop.quit = false;
		// Step clears keys, mouse and touches after each frame but never axes, so they are reset
		// here whenever a game starts.
		Input.axes.Clear();
		PlayerLoop.Load(0);
	}

	/// <summary>Runs one command; false once the game has quit.</summary>
	public static bool Run(string line)
	{
		// A blank or all-space line gives an empty array, so FirstOrDefault is null and nothing
		// runs.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The invariant culture makes "0.5" parse the same on any machine; a missing word throws
		// IndexOutOfRangeException.
		float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		// Typed coordinates count from the top left, as GUI rects do, while Input.mousePosition
		// counts from the bottom left: "click 100 300" on the 720-pixel screen sets the mouse to
		// (100, 420), which GUI.Button turns back into 300.
		Vector3 At(int i) => new Vector3(F(i), Screen.height - F(i + 1), 0);
		switch (w.FirstOrDefault())
		{
			case null: break;
			case "wait":
				// Steps round(seconds / 0.02) frames on unscaled time, so "wait 0.5" runs 25
				// frames even while the time scale is 0; it stops early once the game quits.
				for (int i = 0; i < Math.Round(F(1) / Time.unscaledDeltaTime) && !PlayerLoop.quit; i++) PlayerLoop.Step();
				break;
			case "click":
				Input.mousePosition = At(1);
				// Both flags last one frame, because Step clears them at its end.
				Input.mouseDown = Input.mouseHeld = true;
				PlayerLoop.Step();
				break;
			case "key":
				Input.keysDown.Add(Enum.Parse<KeyCode>(w[1]));
				PlayerLoop.Step();
				break;
			case "axis":
				// Every word between the command and the value forms the axis name, so "axis Mouse
				// ScrollWheel 10" sets "Mouse ScrollWheel"; no frame runs, and the value stays
				// until it is changed.
				Input.axes[string.Join(" ", w[1..^1])] = F(w.Length - 1);
				break;
			case "drag":
				Input.mousePosition = At(1);
				// The mouse axes hold the given deltas for exactly one frame and are zeroed after
				// it; mouseDown stays false, so no GUI button is pressed.
				Input.mouseHeld = true;
				(Input.axes["Mouse X"], Input.axes["Mouse Y"]) = (F(3), F(4));
				PlayerLoop.Step();
				(Input.axes["Mouse X"], Input.axes["Mouse Y"]) = (0, 0);
				break;
			case "touch":
				var phase = Enum.Parse<TouchPhase>(w[1]);
				// Each touch takes four numbers after the phase (X Y DX DY), and all touches share
				// that phase: "touch Moved 390 300 0 0 600 300 -40 0" has 10 words, which gives
				// (10 - 2) / 4 = 2 touches; leftover words are ignored.
				Input.touches = Enumerable.Range(0, (w.Length - 2) / 4).Select(i => new Touch
				{
					phase = phase, position = At(2 + 4 * i), deltaPosition = new Vector2(F(4 + 4 * i), F(5 + 4 * i))
				}).ToArray();
				PlayerLoop.Step();
				break;
			case "hit":
				// The object stays inactive, so GameObject.Find and the player loop skip it; it
				// only carries the tag into OnCollisionEnter.
				var other = new GameObject(w[2]) { tag = w[2] };
				other.SetActive(false);
				// An unknown or inactive name does nothing, but a frame still runs.
				GameObject.Find(w[1])?.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
				PlayerLoop.Step();
				break;
			case "send":
				GameObject.Find(w[1])?.SendMessage(w[2]);
				PlayerLoop.Step();
				break;
			case "press":
				// The message goes only to the menu's scripts, and only while scene 0 shows its
				// level panel; a frame runs either way.
				if (Application.loadedLevel == 0 && menu.levelPanel.activeSelf) menu.gameObject.SendMessage(w[1]);
				else Console.WriteLine("The level panel is not shown.");
				PlayerLoop.Step();
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("Commands: wait S, click X Y, key NAME, axis NAME VALUE, drag X Y DX DY, touch PHASE X Y DX DY [X Y DX DY], hit OBJECT TAG, send OBJECT METHOD, press NAME, show");
				break;
		}
		return !PlayerLoop.quit;
	}

	static void Show()
	{
		Console.WriteLine($"scene {Application.loadedLevel}, time scale {Time.timeScale}");
		foreach (var (what, rect) in GUI.drawn) Console.WriteLine($"  {what} {rect}");
		foreach (var g in PlayerLoop.objects.Where(g => g.activeInHierarchy))
		{
			// Either component may be missing, and the bool conversion of a null reference leaves
			// that part out.
			var (clip, sound) = (g.GetComponent<Animation>(), g.GetComponent<AudioSource>());
			Console.WriteLine($"  {g.name} at {g.transform.position} turned {g.transform.eulerAngles}"
				+ (clip ? $" playing {clip.playing ?? "-"}" : "") + (sound ? $" sound {sound.played?.name ?? "-"}" : ""));
		}
	}

	/// <summary>Adds a script with its clips, sounds, textures and skins set, each named after its field.</summary>
	static T Add<T>(GameObject g) where T : MonoBehaviour, new()
	{
		var script = g.AddComponent<T>();
		// Only public fields of the four asset types get a new asset; every other field is left
		// for the scene builders to set.
		foreach (var f in typeof(T).GetFields())
		{
			UnityEngine.Object asset = f.FieldType == typeof(AnimationClip) ? new AnimationClip()
				: f.FieldType == typeof(AudioClip) ? new AudioClip()
				: f.FieldType == typeof(Texture) ? new Texture { width = 256 }
				: f.FieldType == typeof(GUISkin) ? new GUISkin { customStyles = Enumerable.Range(0, 21).Select(i => new GUIStyle { name = $"{f.Name}[{i}]" }).ToArray() }
				: null;
			if (asset) { asset.name = f.Name; f.SetValue(script, asset); }
		}
		return script;
	}

	/// <summary>
	/// Returns the object rather than the component, so several components can be added in one
	/// chain.
	/// </summary>
	static GameObject With<T>(this GameObject g) where T : Component, new()
	{
		g.AddComponent<T>();
		return g;
	}

	static void Menu()
	{
		menu = Add<mainmenu>(new GameObject("menu"));
		menu.MenuAudio = new GameObject("MenuAudio").With<AudioSource>();
		menu.levelPanel = new GameObject("levelPanel");
		menu.loadingPanel = new GameObject("loadingPanel");
		menu.levelTwoLocked = new GameObject("levelTwoLocked");
		menu.levelThreeLocked = new GameObject("levelThreeLocked");
		menu.levelFourLocked = new GameObject("levelFourLocked");
		menu.levelFiveLocked = new GameObject("levelFiveLocked");
		var showcase = new GameObject("showcasePlayer").With<Animation>();
		Add<menuplayeranimations>(showcase).player = showcase.transform;
		Add<leadboltads>(new GameObject("ads"));
	}

	static void Level()
	{
		Add<gameUI1>(new GameObject("gameUI")).bgsound = new GameObject("bgsound").With<AudioSource>();
		var (hero, enemy) = Pair();
		// The second pair starts inactive, so Find and the player loop skip it until something
		// activates it.
		var (hero2, enemy2) = Pair();
		hero2.SetActive(false);
		enemy2.SetActive(false);

		var weapon = Add<playercollision>(new GameObject("heroWeapon").With<AudioSource>());
		weapon.enemy = enemy;
		weapon.particle = new GameObject("particle");
		Add<collisiondetection>(new GameObject("enemyWeapon"));

		var kill = Add<Enemies_Kill>(new GameObject("enemiesKill"));
		(kill.player1, kill.Enemies1, kill.player2, kill.Enemies2) = (hero, enemy, hero2, enemy2);
		kill.lebel_Texture = new GameObject("label");
		kill.lebel_Texture.SetActive(false);

		var horse = new GameObject("horse").With<Animation>().With<AudioSource>();
		var bone = horse.transform;
		// Builds the chain horse/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1, with each bone a
		// child of the one before, so the chain can be looked up by path.
		foreach (var name in "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1".Split('/'))
		{
			var child = new GameObject(name).transform;
			child.parent = bone;
			bone = child;
		}
		var ride = Add<AutoPath>(horse);
		ride.horse = horse;
		ride.player = new GameObject("rider").With<Animation>().transform;
		// The rider is parented while both stand at the origin, so its local offset is zero and it
		// moves with the horse when the horse is placed below.
		ride.player.parent = horse.transform;
		horse.transform.position = new Vector3(20, HorseY, 0);
		// Makes five points ahead of the horse's x of 20, named patrolPoint0 to patrolPoint4.
		ride.patrolPoints = new[] { 24f, 28, 32, 36, 44 }.Select((x, i) =>
		{
			var point = new GameObject("patrolPoint" + i).transform;
			point.position = new Vector3(x, HorseY, 0);
			return point;
		}).ToArray();
		ride.horseCamera = new GameObject("horseCamera");
		Add<MobileMouseLock>(ride.horseCamera);
		Add<PcMouseLock>(ride.horseCamera).target = hero.transform;
		ride.playerCamera = new GameObject("playerCamera");
		Add<SmoothLookAt>(ride.playerCamera).target = hero.transform;
		// The orbit camera starts inactive, and Find returns null for it until something activates
		// it.
		ride.playerCamera.SetActive(false);
		ride.cameraPivotParent = new GameObject("cameraPivot").transform;
		var saddle = new GameObject("horseSaddle");
		// The inner object shares its parent's name, so the path "horseSaddle/horseSaddle" finds
		// only the child.
		new GameObject("horseSaddle").transform.parent = saddle.transform;
	}

	/// <summary>A hero and the enemy it fights; the enemy starts 10 units ahead.</summary>
	static (GameObject hero, GameObject enemy) Pair()
	{
		// The enemy is made first, and Find returns the first active match in creation order.
		var enemy = new GameObject("ArcherPlayer").With<NavMeshAgent>().With<Animation>();
		var hero = new GameObject("adventurer").With<NavMeshAgent>().With<Animation>();
		enemy.transform.position = new Vector3(0, 0, 10);
		Add<navmesh>(enemy).adventurer = enemy.transform;
		Add<navmesh1>(hero).adventurer = hero.transform;
		var control = Add<playercontrol>(hero);
		control.adventurer = hero.transform;
		control.enemy = control.PlayerPosition = enemy.transform;
		return (hero, enemy);
	}
}
