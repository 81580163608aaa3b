// The host: does Unity's part for the game's scripts. It builds the scenes, runs frames and turns the
// commands typed on standard input into taps, keys and clicks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	// A part of the game that the host builds: its scenes and the prefabs that they load.
	public interface IArea
	{
		/// <summary>
		/// Called on every start after the scene and prefab tables are cleared; an area adds its
		/// scenes with Build.Scene and may build prefabs here too.
		/// </summary>
		void Register();
	}

	public static class Game
	{
		/// <summary>
		/// Holds each writable static field of the game's and the engine's assemblies, with the
		/// value it had right after its class constructor ran; it is filled on the first Start and
		/// written back on every later one.
		/// </summary>
		static Dictionary<FieldInfo, object> statics;

		public static int Main(string[] args)
		{
			string scene = null, prefs = null;
			int? seed = null;
			// --prefs and --seed each take the next argument; any other argument names the first
			// scene, and the last such argument wins.
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--prefs") prefs = args[++i];
				else if (args[i] == "--seed") seed = int.Parse(args[++i]);
				else scene = args[i];
			}
			Start(scene, prefs, seed);
			string line;
			while ((line = Console.ReadLine()) != null) Run(line);
			PlayerPrefs.Save();
			return 0;
		}

		// A new start, as a fresh player gets: the statics of the scripts and the stand-ins as first loaded, the prefs read from
		// the file, the objects that live through the whole game, then the first scene.
		public static void Start(string scene, string prefsFile, int? seed)
		{
			if (statics == null)
			{
				statics = new Dictionary<FieldInfo, object>();
				foreach (Type t in typeof(RoomUIManager).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()))
				{
					// Class constructors are forced first so the snapshot holds their initial
					// values; constants and readonly fields are skipped because they are never
					// reassigned, and open generic types are skipped because their statics can't
					// be read without type arguments.
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (!f.IsLiteral && !f.IsInitOnly && !t.ContainsGenericParameters) statics[f] = f.GetValue(null);
				}
			}
			// Restores every captured value, so a second Start in the same process begins from the
			// same statics as the first.
			foreach (KeyValuePair<FieldInfo, object> s in statics) s.Key.SetValue(null, s.Value);
			EngineLoop.Reset();
			EngineLoop.Scenes.Clear();
			EngineLoop.SceneOrder.Clear();
			UnityEngine.Resources.Prefabs.Clear();
			Input.KeysDown.Clear();
			Input.Axes.Clear();
			// Seeding comes after the restore, so restoring the statics can't undo it.
			if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
			PlayerPrefs.Load(prefsFile);
			// Each concrete class implementing IArea is created with its parameterless constructor
			// and registers its scenes.
			foreach (Type t in typeof(Game).Assembly.GetTypes())
				if (typeof(IArea).IsAssignableFrom(t) && !t.IsInterface) ((IArea)Activator.CreateInstance(t)).Register();
			// The persistent objects are built and given one frame before the first scene loads;
			// with no scene argument, Scenes.MAIN_ROOM is loaded.
			EngineLoop.Build(Persistent.Build);
			EngineLoop.Frame();
			EngineLoop.LoadNow(scene ?? Scenes.MAIN_ROOM);
		}

		static void Frame() { EngineLoop.Frame(); }

		public static void Run(string line)
		{
			line = line.Trim();
			// Blank lines and lines starting with # are skipped; the verb is the text before the
			// first space, and rest is everything after it, trimmed.
			if (line.Length == 0 || line.StartsWith("#")) return;
			int space = line.IndexOf(' ');
			string verb = space < 0 ? line : line.Substring(0, space), rest = space < 0 ? "" : line.Substring(space + 1).Trim();
			EngineLoop.Starts();
			switch (verb)
			{
				case "wait":
					// Seconds become whole frames by rounding: with a frame time of 0.02, "wait
					// 0.5" runs 25 frames, and a wait under half a frame runs none.
					int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / EngineLoop.FrameTime);
					for (int i = 0; i < frames; i++) Frame();
					break;
				case "click":
					// Only active objects can be clicked.
					GameObject target = Find(rest, true);
					if (target == null) break;
					Button button = target.GetComponent<Button>();
					Toggle toggle = target.GetComponent<Toggle>();
					// A button must be both interactable and enabled; otherwise a toggle on the
					// same object is flipped, and one frame runs whether or not anything was
					// clickable.
					if (button != null && button.interactable && button.enabled) button.onClick.Invoke();
					else if (toggle != null && toggle.interactable) toggle.isOn = !toggle.isOn;
					else Console.WriteLine("not clickable: " + rest);
					Frame();
					break;
				case "send":
					string[] parts = Split(rest);
					// Takes "PATH : Method value", e.g. "Player : Die 3" calls Die with the int 3
					// on every MonoBehaviour of Player; inactive objects are found too.
					GameObject receiver = Find(parts[0], false);
					if (receiver == null) break;
					string[] call = parts[1].Split(new[] { ' ' }, 2);
					object value = call.Length > 1 ? Parse(call[1]) : null;
					bool got = false;
					// With |=, got becomes true if any component took the call, and every
					// component is still tried.
					foreach (MonoBehaviour b in receiver.GetComponents<MonoBehaviour>()) got |= EngineLoop.Call(b, call[0], value);
					if (!got) Console.WriteLine("no receiver: " + call[0]);
					Frame();
					break;
				case "hit":
					string[] pair = Split(rest);
					GameObject a = Find(pair[0], true), other = Find(pair[1], true);
					if (a == null || other == null) break;
					// Each side gets its own collision messages naming the other, and then one
					// frame runs.
					Touch(a, other);
					Touch(other, a);
					Frame();
					break;
				case "key":
					// The name must match a KeyCode member exactly; the key counts as down for one
					// frame only.
					Input.KeysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), rest));
					Frame();
					Input.KeysDown.Clear();
					break;
				case "tap":
					string[] xy = rest.Split(' ');
					// A tap spans two frames: a press frame with the button down and held, then a
					// release frame with only MouseUp set.
					Input.MousePoint = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
					Input.MouseDown = Input.MouseHeld = true;
					Frame();
					Input.MouseDown = Input.MouseHeld = false;
					Input.MouseUp = true;
					Frame();
					Input.MouseUp = false;
					break;
				case "axis":
					// The value follows the last space, so an axis name may contain spaces; the
					// value stays until it is changed or until the next Start, and no frame runs.
					int last = rest.LastIndexOf(' ');
					Input.Axes[rest.Substring(0, last)] = float.Parse(rest.Substring(last + 1), CultureInfo.InvariantCulture);
					break;
				case "type":
				case "done":
					// Both verbs need an open on-screen keyboard: type replaces its whole text,
					// done closes it, and then a frame runs.
					if (TouchScreenKeyboard.Current == null) { Console.WriteLine("no keyboard"); break; }
					if (verb == "type") TouchScreenKeyboard.Current.text = rest;
					else { TouchScreenKeyboard.Current.done = true; TouchScreenKeyboard.Current.active = false; }
					Frame();
					break;
				case "load":
					// Loads the scene without running a frame.
					EngineLoop.LoadNow(rest);
					break;
				case "show":
					GameObject shown = Find(rest, false);
					if (shown != null) Console.WriteLine(Describe(shown));
					break;
				case "prefs":
					// Ordinal key order keeps the listing stable; strings are quoted and numbers
					// use invariant formatting.
					foreach (KeyValuePair<string, object> p in PlayerPrefs.All().OrderBy(p => p.Key, StringComparer.Ordinal))
						Console.WriteLine(p.Key + " = " + (p.Value is string ? "\"" + p.Value + "\"" : Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
					break;
				case "list":
					// Only objects that are active in the hierarchy are listed.
					foreach (GameObject go in EngineLoop.Objects())
						if (go.activeInHierarchy) Console.WriteLine(Describe(go));
					break;
				default:
					Console.WriteLine("unknown command: " + verb);
					break;
			}
		}

		static string[] Split(string rest)
		{
			// Splits on the first " : " with its spaces, so a colon inside a name is kept; without
			// a separator the second part is empty.
			int cut = rest.IndexOf(" : ", StringComparison.Ordinal);
			return cut < 0 ? new[] { rest, "" } : new[] { rest.Substring(0, cut).Trim(), rest.Substring(cut + 3).Trim() };
		}

		static object Parse(string text)
		{
			int i;
			float f;
			// int is tried before float, so "3" gives an int and "3.5" a float; "true" and "false"
			// give bools, and anything else stays a string.
			if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
			if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
			if (text == "true" || text == "false") return text == "true";
			return text;
		}

		static void Touch(GameObject a, GameObject other)
		{
			// DontRequireReceiver lets objects without collision handlers ignore the message; the
			// Orthello touch needs an OTObject on both sides.
			a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other }, SendMessageOptions.DontRequireReceiver);
			a.SendMessage("OnCollisionEnter", new Collision { gameObject = other }, SendMessageOptions.DontRequireReceiver);
			OTObject mine = a.GetComponent<OTObject>(), theirs = other.GetComponent<OTObject>();
			if (mine != null && theirs != null) mine.Touch(theirs);
		}

		// The object at the end of PATH: an active one first, else an inactive one (for show).
		public static GameObject Find(string path, bool activeOnly)
		{
			// Objects are searched in EngineLoop.Objects order and the first match wins, so
			// objects with the same name need a longer path to tell them apart.
			GameObject found = EngineLoop.Objects().FirstOrDefault(go => go.activeInHierarchy && Matches(go, path));
			if (found == null && !activeOnly) found = EngineLoop.Objects().FirstOrDefault(go => Matches(go, path));
			if (found == null) Console.WriteLine("no object: " + path);
			return found;
		}

		static bool Matches(GameObject go, string path)
		{
			// Matches right to left: the last segment against the object's name, the rest against
			// its parent; a path needn't start at a root, so PausePanel/PlayBtn matches
			// Canvas/PausePanel/PlayBtn.
			int cut = path.LastIndexOf('/');
			if (cut < 0) return go.name == path;
			Transform parent = go.transform.parent;
			return go.name == path.Substring(cut + 1) && parent != null && Matches(parent.gameObject, path.Substring(0, cut));
		}

		static string PathOf(GameObject go)
		{
			// Returns the full path from the root, in the form that Find accepts.
			return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
		}

		// The object's path, whether it is active, and what it shows.
		public static string Describe(GameObject go)
		{
			StringBuilder s = new StringBuilder(PathOf(go) + (go.activeInHierarchy ? " active" : " inactive"));
			foreach (Component c in go.GetComponents<Component>())
			{
				if (c is Text) s.Append(" text=\"" + ((Text)c).text + "\"");
				if (c is GUIText) s.Append(" text=\"" + ((GUIText)c).text + "\"");
				if (c is Image) s.Append(" sprite=" + Name(((Image)c).sprite) + (((Image)c).overrideSprite != null ? " override=" + Name(((Image)c).overrideSprite) : ""));
				// Color and alpha are shown only when they differ from white and 1, which keeps
				// plain graphics short.
				if (c is Graphic && ((Graphic)c).color != Color.white) s.Append(" color=" + ((Graphic)c).color);
				if (c is Renderer && ((Renderer)c).materials[0].color != Color.white) s.Append(" color=" + ((Renderer)c).materials[0].color);
				if (c is Graphic && ((Graphic)c).alpha != 1f) s.Append(" alpha=" + ((Graphic)c).alpha.ToString("0.##", CultureInfo.InvariantCulture));
				if (c is Button && !((Button)c).interactable) s.Append(" not-interactable");
				if (c is Toggle) s.Append(((Toggle)c).isOn ? " on" : " off");
				if (c is Slider) s.Append(" value=" + ((Slider)c).value.ToString(CultureInfo.InvariantCulture));
				if (c is Light) s.Append(" intensity=" + ((Light)c).intensity.ToString(CultureInfo.InvariantCulture));
				if (c is AudioSource) s.Append(" audio=" + (((AudioSource)c).isPlaying ? "playing " : "") + Name(((AudioSource)c).lastPlayed));
				if (c is Animation) s.Append(" animation=" + (((Animation)c).playing ?? "-"));
				if (c is Animator) s.Append(" animator=" + ((Animator)c).state + string.Concat(((Animator)c).bools.Where(b => b.Value).Select(b => " +" + b.Key)));
				if (c is SpriteRenderer) s.Append(" sprite=" + Name(((SpriteRenderer)c).sprite) + (((SpriteRenderer)c).enabled ? "" : " hidden"));
				if (c is ParticleSystem && ((ParticleSystem)c).isPlaying) s.Append(" particles");
			}
			// A "Lock Indicator" child, as Build.Locked makes, reads locked while it is itself
			// active and unlocked once it is hidden.
			Transform locked = go.transform.Find("Lock Indicator");
			if (locked != null) s.Append(locked.gameObject.activeSelf ? " locked" : " unlocked");
			return s.ToString();
		}

		/// <summary>
		/// Prints "-" for a missing object.
		/// </summary>
		static string Name(UnityEngine.Object o) { return o == null ? "-" : o.name; }
	}
}
