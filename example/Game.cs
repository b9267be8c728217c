/*
 * Runs the game as a text console: Start registers Menu and Arena as levels 0 and 1 with Host and
 * starts it, then Main hands each typed line to Do and prints the result until input ends or
 * Host.quit is set. Do clicks an active button by name, or runs a number of frames through
 * Host.Run while holding named keys. Screen then describes the active objects and the sounds
 * played. Menu and Arena build the objects in code and fill the scripts' fields either directly or
 * through Set, which finds public fields by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

//the start: builds the menu and game scenes as their scene and prefab files would, then runs frames from typed input
public static class Game {
	public static void Main () {
		Start ();
		string line;
		// Host.quit is tested before each read, so a quit set by the last command ends the loop
		// without waiting for another line.
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			Console.WriteLine (Do (line));
		}
	}

	public static void Start () {
		Host.levels[0] = Menu;
		Host.levels[1] = Arena;
		Host.Start ();
	}

	//"N KEY..." runs N frames holding those keys; "click NAME" clicks a shown button and runs a frame
	public static string Do (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// This is cleared first so that the report lists only the sounds played during this
		// command.
		Host.played.Clear ();
		if (words.Length == 2 && words[0] == "click") {
			// The first active match in scene order is clicked. The menu has three buttons named
			// Back, so which one is pressed depends on which panels are active.
			var shown = Host.scene.Find (o => o.name == words[1] && o.activeInHierarchy && o.GetComponent<Button> () != null);
			if (shown == null) {
				return "no button shown: " + words[1];
			}
			shown.GetComponent<Button> ().onClick ();
			Host.Run (1);
			return Screen ();
		}
		// An empty line, or a first word that is not an integer, is refused. The frame count is
		// not range-checked here.
		if (words.Length == 0 || !int.TryParse (words[0], out var frames)) {
			return "unknown command: " + line;
		}
		var keys = new KeyCode[words.Length - 1];
		for (int i = 0; i < keys.Length; i++) {
			// Comparing the name back refuses digits that parse to a defined key: 5 parses as
			// RightArrow, whose name differs from the word, so it is refused.
			if (!Enum.TryParse (words[i + 1], out keys[i]) || keys[i].ToString () != words[i + 1]) {
				return "no such key: " + words[i + 1];
			}
		}
		Host.Run (frames, keys);
		return Screen ();
	}

	static string Screen () {
		var lines = new List<string> { "level " + Host.level + " frame " + Host.frame };
		foreach (var o in Host.scene.Where (o => o.activeInHierarchy)) {
			var p = o.transform.position;
			if (o.GetComponent<Text> () != null) {
				lines.Add ("text " + o.name + ": " + o.GetComponent<Text> ().text);
			}
			if (o.GetComponent<Button> () != null) {
				lines.Add ("button " + o.name + (o.GetComponent<Image> ().color.Equals (Color.red) ? " (red)" : ""));
			}
			// A disabled renderer keeps a sprite out of the list even while its object is active.
			if (o.GetComponent<SpriteRenderer> () != null && o.GetComponent<SpriteRenderer> ().enabled) {
				// The format 0.## gives at most two decimals and drops trailing zeros: 1.5 prints
				// as 1.5 and 12.0 as 12.
				lines.Add ($"sprite {o.name} ({p.x:0.##}, {p.y:0.##})");
			}
		}
		lines.AddRange (Host.played.Select (clip => "sound " + clip));
		return string.Join ("\n", lines);
	}

	//level 0: the main menu
	static void Menu () {
		var menu = Make ("Menu");
		var mm = menu.AddComponent<MenuMenu> ();
		var keys = menu.AddComponent<KeyBindScript> ();
		mm.Title = Label ("Title", null, "");
		mm.MenuUI = Make ("MenuUI");
		mm.PlayButton = Click ("PlayButton", mm.MenuUI, mm.OnBoard);
		mm.ControlsButton = Click ("ControlsButton", mm.MenuUI, mm.ControlsEditor);
		mm.CreditsButton = Click ("CreditsButton", mm.MenuUI, mm.Credits);
		mm.QuitButton = Click ("QuitButton", mm.MenuUI, mm.QuitMain);
		mm.PlayUI = Make ("PlayUI");
		Click ("Play", mm.PlayUI, mm.Play);
		Click ("Back", mm.PlayUI, mm.BackMenu);
		mm.CreditsUI = Make ("CreditsUI");
		Click ("Back", mm.CreditsUI, mm.BackMenu);
		mm.ControlsUI = Make ("ControlsUI");
		Bindings (keys, mm.ControlsUI, true);
		Click ("Save", mm.ControlsUI, keys.SaveKeys);
		Click ("Back", mm.ControlsUI, mm.BackMenu);
	}

	//level 1: the arena, its players, zombies and sounds
	static void Arena () {
		var controller = Make ("GameController");
		var gc = controller.AddComponent<GameController> ();
		gc.gamePaused = Make ("GamePaused");
		Bindings (controller.AddComponent<KeyBindScript> (), gc.gamePaused, false);
		Click ("Menu", gc.gamePaused, gc.BackMenu);
		gc.youDied = Make ("YouDied");
		Label ("YouDiedText", gc.youDied, "YOU DIED");
		Click ("Menu", gc.youDied, gc.BackMenu);
		gc.PS = Label ("PriestScore", null, "");
		gc.MS = Label ("MedicScore", null, "");
		gc.unsavedLimit = Label ("UnsavedLimit", null, "");
		for (int i = 1; i <= 4; i++) {
			// Snow i stands at x = 8i - 20, which gives -12, -4, 4 and 12, all at height 12. Each
			// platform is a solid 6 by 0.5 box at (0, 1).
			Set (gc, "snow" + i, Sprite ("Snow" + i, null, 8 * i - 20, 12));
			Set (gc, "platform" + i, Box (Sprite ("Platform" + i, null, 0, 1), 6, 0.5f));
		}
		Host.Prefab (gc.platform2);
		Host.Prefab (gc.platform3);
		Host.Prefab (gc.platform4);
		gc.grave = Host.Prefab (Box (Sprite ("Grave", null, 0, 0), 1, 3.4f, true));
		var blood = Host.Prefab (Sprite ("Blood", null, 0, 0));
		blood.AddComponent<DestroyParticles> ();
		// The three names become throwables T1 to T3 in the order given, so the priest's T1 is
		// ChristThrow.
		gc.Priest = Player<Priest> ("PlayerPriest", blood, "Christ", "Jew", "Muslim");
		gc.Medic = Player<Medic> ("PlayerMedic", blood, "Brain", "Eye", "Heart");

		var zombie = Box (Body (Sprite ("Zombie", null, 0, 0), 1), 1, 1);
		var z = zombie.AddComponent<Zombieee> ();
		var marks = new[] { "Brain", "Eye", "Heart", "Christ", "Jew", "Muslim", "Human" };
		for (int i = 0; i < marks.Length; i++) {
			// Marks are laid out by index: the first three at x -0.3, the next three at 0.3, those
			// six at height 0.8, and Human at (0.3, 0).
			Set (z, marks[i], Sprite (marks[i], zombie, i < 3 ? -0.3f : 0.3f, i < 6 ? 0.8f : 0));
		}
		z.Divine = Host.Prefab (Sprite ("Divine", null, 0, 0));
		z.Divine.AddComponent<DestroyParticles> ();
		Host.Prefab (zombie);
		foreach (var side in new[] { -1, 1 }) {
			// There is one generator and one wall per side: generators at (±11, 10), and walls 1
			// by 40 at x ±14, tagged wall.
			Make ("ZombieGenerator", null, 11 * side, 10).AddComponent<ZombieGenerator> ().Zombie = zombie;
			Box (Make ("Wall", null, 14 * side, 0), 1, 40).tag = "wall";
		}
		Box (Make ("DESTROYER OF WORLDS", null, 0, -12), 40, 1, true);

		var sound = Make ("SoundManager");
		var source = sound.AddComponent<AudioSource> ();
		var sm = sound.AddComponent<SoundManager> ();
		sm.playerSound = sm.zombieConvert = sm.zombieRaise = sm.backTheme = source;
		foreach (var clip in new[] { "zombie1", "zombie2", "zombie3", "zombie4", "Death", "Convertion", "Raise", "Theme" }) {
			// Set needs each clip name to be a public field of SoundManager. The name is also what
			// Screen prints after the word sound.
			Set (sm, clip, new AudioClip { name = clip });
		}
	}

	//a player: a solid box that stands, a trigger that meets zombies, what it holds, its danger marks and its throws
	static GameObject Player<T> (string name, GameObject blood, params string[] items) where T : Move, new() {
		var o = Box (Body (Sprite (name, null, 0, 0), 2), 1, 1);
		// The trigger circle of radius 0.6 reaches further than the solid 1 by 1 box, whose
		// half-size is 0.5.
		o.AddComponent<CircleCollider2D> ().radius = 0.6f;
		o.GetComponent<CircleCollider2D> ().isTrigger = true;
		var player = o.AddComponent<T> ();
		player.moveSpeed = 20;
		player.ZombieMask = Sprite ("ZombieMask", o, 0, 0);
		for (int i = 1; i <= 3; i++) {
			var thrown = Host.Prefab (Body (Sprite (items[i - 1] + "Throw", null, 0, 0), 1));
			thrown.AddComponent<CircleCollider2D> ().radius = 0.25f;
			Box (thrown, 0.8f, 0.8f, true);
			thrown.AddComponent<Throwable> ().blood = blood;
			Set (player, "T" + i, thrown);
			Set (player, "Ch" + i, Sprite ("Ch" + i, o, 0, 0.8f));
			// D marks sit at x = 0.3i - 0.6, that is -0.3, 0 and 0.3, at height 1.2. All Ch marks
			// share (0, 0.8).
			Set (player, "D" + i, Sprite ("D" + i, o, 0.3f * i - 0.6f, 1.2f));
		}
		return Host.Prefab (o);
	}

	//the fourteen binding labels, named as their keys; in the menu each stands in a button that rebinds it
	static void Bindings (KeyBindScript keys, GameObject panel, bool buttons) {
		// GetFields with no flags returns only public fields, so only the public Text fields of
		// KeyBindScript get labels.
		foreach (var field in typeof (KeyBindScript).GetFields ().Where (f => f.FieldType == typeof (Text))) {
			var name = new string (field.Name.Reverse ().ToArray ());
			GameObject button = null;
			if (buttons) {
				// The lambda captures the variable button, which is assigned before any click can
				// happen, so ChangeKey receives the button that was clicked.
				button = Click (name, panel, () => keys.ChangeKey (button));
			}
			field.SetValue (keys, Label (name, buttons ? button : panel, ""));
		}
	}

	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0) {
		var o = new GameObject (name);
		// A null parent leaves the object at the scene root.
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3 (x, y, 0);
		return o;
	}

	//missing art is blank: a renderer with nothing in it
	static GameObject Sprite (string name, GameObject parent, float x, float y) {
		var o = Make (name, parent, x, y);
		o.AddComponent<SpriteRenderer> ();
		return o;
	}

	static Text Label (string name, GameObject parent, string text) {
		var label = Make (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static GameObject Click (string name, GameObject parent, Action onClick) {
		var o = Make (name, parent);
		o.AddComponent<Image> ();
		o.AddComponent<Button> ().onClick = onClick;
		return o;
	}

	static GameObject Box (GameObject o, float width, float height, bool trigger = false) {
		var box = o.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (width, height);
		box.isTrigger = trigger;
		return o;
	}

	static GameObject Body (GameObject o, float drag) {
		o.AddComponent<Rigidbody2D> ().drag = drag;
		return o;
	}

	static void Set (object target, string field, object value) {
		target.GetType ().GetField (field).SetValue (target, value);
	}
}

//a UI button: a click runs its handler
public class Button : MonoBehaviour {
	public Action onClick;
}
