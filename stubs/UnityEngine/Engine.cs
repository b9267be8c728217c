// a stand-in for the Unity engine, not Unity's code: input, time, levels, prefs, sound and the UI
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode {
		None, Space, Escape,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt, LeftCommand, RightCommand,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode> ();

		//a key goes down on the first frame that holds it
		internal static void Hold (KeyCode[] keys) {
			down = new HashSet<KeyCode> (keys.Except (held));
			held = new HashSet<KeyCode> (keys);
		}

		public static bool GetKey (KeyCode key) {
			return held.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return down.Contains (key);
		}
	}

	public class Event {
		public static Event current = new Event ();
		public bool isKey;
		public bool shift;
		public bool alt;
		public bool command;
		public bool control;
		public KeyCode keyCode;
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public static class Application {
		public static void LoadLevel (int index) {
			Host.loading = index;
		}

		public static void Quit () {
			Host.quit = true;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, string> prefs = new Dictionary<string, string> ();

		//what the last Save wrote, one key=value a line
		internal static void Load () {
			prefs = File.Exists (Host.prefsPath) ? File.ReadAllLines (Host.prefsPath).Select (l => l.Split ('=', 2)).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();
		}

		public static string GetString (string key, string defaultValue = "") {
			return prefs.TryGetValue (key, out var value) ? value : defaultValue;
		}

		public static void SetString (string key, string value) {
			prefs[key] = value;
		}

		/// <summary>
		/// Preferences reach the file only through Save here; Unity also writes them when the
		/// application quits.
		/// </summary>
		public static void Save () {
			File.WriteAllLines (Host.prefsPath, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public class SpriteRenderer : Behaviour {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		/// <summary>
		/// volumeScale is ignored and nothing is heard: the clip's name is only recorded in
		/// Host.played, whereas Unity plays the clip through this source.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volumeScale = 1) {
			Host.played.Add (clip.name);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Color color = Color.white;
	}
}

namespace UnityEngine.SceneManagement {
	static class SceneManager {
	}
}
