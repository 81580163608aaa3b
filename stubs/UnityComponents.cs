// Stand-in for Unity's built-in components and assets: renderers and materials, Sprite, Texture, AudioClip,
// AudioSource, Animator, Animation, Light, ParticleSystem, colliders, rigidbodies, Camera, GUIText, GUI and
// the on-screen keyboard. They keep what the scripts set; nothing is drawn or played.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { public int width = 128, height = 128; }
	public enum TextureFormat { BGRA32 = 14 }
	public class Texture2D : Texture
	{
		public byte[] data;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		/// <summary>
		/// The bytes are kept without decoding, so width and height stay as they were and any
		/// non-empty array counts as success; Unity's LoadImage decodes PNG or JPEG data, resizes
		/// the texture and fails on bad data.
		/// </summary>
		public bool LoadImage(byte[] bytes) { data = bytes; return bytes != null && bytes.Length > 0; }
	}
	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	}
	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		// A blank sprite: 100 pixels square at 100 pixels a unit.
		public Bounds bounds = new Bounds(Vector3.zero, new Vector3(1, 1, 0));
		/// <summary>
		/// The bounds keep their default unit square whatever the rect, whereas Unity's sprite
		/// bounds follow the rect and pixels per unit.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture == null ? "" : texture.name }; }
	}
	public class AudioClip : Object { }
	public class GUISkin : Object { }
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		// material is the renderer's own: the first use copies the shared one (a copy made by Instantiate shares it).
		[NonSerialized] bool ownMaterial;
		public Material material
		{
			get { if (!ownMaterial) { materials[0] = materials[0].Copy(); ownMaterial = true; } return materials[0]; }
			set { materials[0] = value; ownMaterial = true; }
		}
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color { get { return material.color; } set { material.color = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public enum AudioRolloffMode { Linear }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying;
		// The last clip that it played, by Play or PlayOneShot.
		public AudioClip lastPlayed;
		/// <summary>
		/// isPlaying stays true until Stop, even for a clip that does not loop, unlike Unity, where
		/// it turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = clip != null; lastPlayed = clip; }
		public void PlayOneShot(AudioClip shot) { lastPlayed = shot; }
		public void Stop() { isPlaying = false; }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return state == name; }
	}
	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public List<string> triggers = new List<string>();
		public string state = "";
		public void SetBool(string name, bool value) { bools[name] = value; }
		/// <summary>
		/// A trigger at once becomes the current state's name, where Unity moves between states
		/// only as its controller's transitions allow.
		/// </summary>
		public void SetTrigger(string name) { triggers.Add(name); state = name; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
	}
	public class Animation : Behaviour, IEnumerable
	{
		// The clips that the host gives it, and the one that plays.
		public List<AnimationState> clips = new List<AnimationState>();
		public string playing;
		public void AddClip(string name) { clips.Add(new AnimationState { name = name }); }
		public AnimationState this[string name] { get { return clips.Find(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return clips.GetEnumerator(); }
		public bool Play(string name) { if (this[name] == null) return false; playing = name; return true; }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one, offset; }
	public class Collision
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}
	public class Collision2D
	{
		public GameObject gameObject;
	}
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public void AddForce(Vector2 force) { velocity += force; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2f * orthographicSize, p.z + v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3((w.x - p.x) / (2f * orthographicSize * aspect) + 0.5f, (w.y - p.y) / (2f * orthographicSize) + 0.5f, w.z - p.z);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}
	public static class GUI
	{
		public static GUISkin skin;
		// What the last OnGUI drew, as text; nothing is drawn.
		public static List<string> Drawn = new List<string>();
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
		public static void Label(Rect position, Texture image) { Drawn.Add(image == null ? "" : image.name); }
	}

	public enum TouchScreenKeyboardType { Default }
	public class TouchScreenKeyboard
	{
		// The keyboard that the host's `type` and `done` reach.
		public static TouchScreenKeyboard Current;
		public string text = "";
		public bool done, active = true;
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) { return Open(text, keyboardType, true, false, false); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure)
		{
			Current = new TouchScreenKeyboard { text = text };
			return Current;
		}
	}
}
