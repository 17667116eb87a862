using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
	/// <summary>
	/// Plays Unity's part for the game: registers a builder for each scene the scripts load, loads
	/// the first one, runs the player loop and turns typed commands into touches, drags, button
	/// clicks, messages and keys.
	/// </summary>
	public static class Host
	{
		/// <summary>The splash scene the program starts in; it loads "MainMenu", the loading scene 0.</summary>
		public const int SplashScene = 20;

		/// <summary>Scene files add their builders here (in a static Register method listed in Scenes).</summary>
		public static void Register(int index, string name, Action builder) { Engine.RegisterScene(index, name, builder); }

		/// <summary>Forgets the last run and registers every scene; data goes under dataDir when given.</summary>
		public static void Setup(string dataDir = null)
		{
			Engine.Reset();
			if (dataDir != null) Application.persistentDataPath = dataDir;
			Scenes.RegisterAll();
		}

		/// <summary>Loads a scene at once, as the host does for the first scene.</summary>
		public static void Load(int scene) { Engine.LoadScene(scene); }

		// ---- finding objects ----
		/// <summary>An object of the scene by name or path ("Parent/Child"), active or not; active ones first.</summary>
		public static GameObject Find(string name)
		{
			var parts = name.Split('/');
			GameObject found = null;
			foreach (var go in Engine.AllSceneObjects())
			{
				if (go.name != parts[parts.Length - 1]) continue;
				var t = go.transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t.parent; ok = t != null && t.name == parts[i]; }
				if (!ok) continue;
				if (go.activeInHierarchy) return go;
				if (found == null) found = go;
			}
			return found;
		}
		public static GameObject Get(string name)
		{
			var go = Find(name);
			if (go == null) throw new ArgumentException("no object named " + name);
			return go;
		}
		public static T Get<T>(string name) { return Get(name).GetComponent<T>(); }

		// ---- input ----
		/// <summary>The screen point of an object: its collider's or transform's centre seen by the main camera; a UI object's own position.</summary>
		public static Vector2 ScreenPoint(GameObject go)
		{
			if (go.transform is RectTransform) return new Vector2(go.transform.position.x, go.transform.position.y);
			var cam = Camera.main;
			var col = go.GetComponent<Collider>();
			Vector3 p = col != null ? col.bounds.center : go.transform.position;
			var c2 = go.GetComponent<Collider2D>();
			if (c2 != null) p = c2.bounds.center;
			return cam != null ? (Vector2)cam.WorldToScreenPoint(p) : Vector2.zero;
		}
		public static Vector2 Point(string target)
		{
			var p = target.Split(',');
			float x, y;
			if (p.Length == 2 && float.TryParse(p[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				return new Vector2(x, y);
			return ScreenPoint(Get(target));
		}
		public static void Tap(Vector2 at)
		{
			Input.SetPointer(at, true); Engine.Frame();
			Input.SetPointer(at, false); Engine.Frame();
		}
		public static void Drag(Vector2 from, Vector2 to, float seconds = 0.5f)
		{
			int steps = Math.Max(2, (int)(seconds / Time.step));
			for (int i = 0; i <= steps; i++) { Input.SetPointer(Vector2.Lerp(from, to, (float)i / steps), true); Engine.Frame(); }
			Input.SetPointer(to, false); Engine.Frame();
		}
		/// <summary>A UI button's click: its onClick listeners; a toggle's click flips it.</summary>
		public static void Click(GameObject go)
		{
			var toggle = go.GetComponent<Toggle>();
			if (toggle != null) { toggle.isOn = !toggle.isOn; return; }
			var b = go.GetComponent<Button>();
			if (b == null) throw new ArgumentException(go.name + " has no Button");
			if (!b.interactable || !b.isActiveAndEnabled) { Console.WriteLine(go.name + " cannot be pressed now"); return; }
			b.onClick.Invoke();
		}

		/// <summary>Runs one typed command; returns false on quit.</summary>
		public static bool Do(string line)
		{
			var w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return true;
			Console.WriteLine("> " + line.Trim());
			switch (w[0])
			{
				case "wait": Engine.RunSeconds(ParseFloat(w[1])); break;
				case "frames": Engine.Run(int.Parse(w[1])); break;
				case "tap": Tap(Point(w[1])); break;
				case "drag": Drag(Point(w[1]), Point(w[2]), w.Length > 3 ? ParseFloat(w[3]) : 0.5f); break;
				case "press": Input.SetPointer(Point(w[1]), true); Engine.Frame(); break;
				case "move": Input.SetPointer(Point(w[1]), true); Engine.Frame(); break;
				case "release": Input.SetPointer(w.Length > 1 ? Point(w[1]) : (Vector2)Input.mousePosition, false); Engine.Frame(); break;
				case "pinch":
					Input.SetTouches(Point(w[1]), Point(w[2])); Engine.Frame();
					Input.SetTouches(Point(w[3]), Point(w[4])); Engine.Frame();
					Input.SetTouches(); Engine.Frame(); break;
				case "click": Click(Get(w[1])); Engine.Frame(); break;
				case "send":
					Get(w[1]).SendMessage(w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null, SendMessageOptions.RequireReceiver);
					Engine.Frame(); break;
				case "key":
					var key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]);
					Input.SetKey(key, true); Engine.Frame(); Input.SetKey(key, false); Engine.Frame(); break;
				case "show": Console.WriteLine(Describe(Get(w[1]))); break;
				case "prefs":
					foreach (var k in w.Skip(1))
						Console.WriteLine(k + " = " + (PlayerPrefs.HasKey(k) ? PlayerPrefs.GetString(k, PlayerPrefs.GetFloat(k, PlayerPrefs.GetInt(k)).ToString(CultureInfo.InvariantCulture)) : "(none)"));
					break;
				case "focus": Engine.Focus(w[1] == "on"); Engine.Frame(); break;
				case "device": Application.isEditor = w[1] != "on"; break;
				case "quit": Engine.Focus(false); Application.Quit(); return false;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
			return !Application.quitRequested;
		}
		static float ParseFloat(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		/// <summary>An object's state as a player could read it off the screen.</summary>
		public static string Describe(GameObject go)
		{
			var parts = new List<string> { go.name + (go.activeInHierarchy ? " (shown)" : " (hidden)"), "at " + go.transform.position };
			foreach (var t in go.GetComponentsInChildren<Text>(false)) parts.Add("text \"" + t.text + "\"");
			foreach (var t in go.GetComponents<TextMesh>()) parts.Add("text \"" + t.text + "\"");
			foreach (var s in go.GetComponents<Slider>()) parts.Add("slider " + s.value);
			foreach (var a in go.GetComponents<Animator>()) parts.Add("animation " + a.state);
			foreach (var r in go.GetComponents<Renderer>()) if (r.material.mainTexture != null) parts.Add("texture " + r.material.mainTexture.name);
			foreach (var t in go.GetComponents<Toggle>()) parts.Add("toggle " + (t.isOn ? "on" : "off"));
			foreach (var a in go.GetComponents<AudioSource>()) if (a.played.Count > 0) parts.Add("sound " + a.played.Last());
			return string.Join(", ", parts);
		}

		public static readonly string Commands =
			"commands: wait S | frames N | tap OBJ|X,Y | drag FROM TO [S] | press P | move P | release [P] | pinch A B A2 B2 | click OBJ | send OBJ METHOD [ARG] | key Escape | focus on|off | device on|off (off the editor: the Android calls) | show OBJ | prefs KEY.. | quit";
	}
}
