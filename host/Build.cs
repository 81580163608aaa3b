// Small helpers that the scene builders use to make objects, UI and blank art, as the editor would.
using System;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
	public static class Build
	{
		public static GameObject Obj(string name, GameObject parent = null)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent.transform, false);
			return go;
		}

		public static GameObject Obj(string name, GameObject parent, float x, float y)
		{
			GameObject go = Obj(name, parent);
			go.transform.localPosition = new Vector3(x, y, 0);
			return go;
		}

		public static T Add<T>(string name, GameObject parent = null) where T : Component
		{
			return Obj(name, parent).AddComponent<T>();
		}

		public static GameObject Canvas(string name, GameObject parent = null)
		{
			GameObject go = Obj(name, parent);
			go.AddComponent<Canvas>();
			return go;
		}

		// A button with its image, wired in the inspector to the handler, if one is given.
		public static Button Button(string name, GameObject parent, UnityAction onClick = null)
		{
			GameObject go = Obj(name, parent);
			go.AddComponent<Image>().sprite = Sprite(name);
			Button button = go.AddComponent<Button>();
			if (onClick != null) UnityEventTools.AddPersistentListener(button.onClick, onClick);
			return button;
		}

		// A button with a hidden-when-bought "Lock Indicator" child.
		public static Button Locked(string name, GameObject parent)
		{
			Button button = Button(name, parent);
			Obj("Lock Indicator", button.gameObject).AddComponent<Image>();
			return button;
		}

		public static Text Text(string name, GameObject parent, string text = "")
		{
			Text t = Add<Text>(name, parent);
			t.text = text;
			return t;
		}

		public static Image Image(string name, GameObject parent)
		{
			Image image = Add<Image>(name, parent);
			image.sprite = Sprite(name);
			return image;
		}

		public static GameObject Inactive(GameObject go)
		{
			go.SetActive(false);
			return go;
		}

		public static Camera MainCamera(float x = 0, float y = 0, float size = 5f)
		{
			GameObject go = Obj("Main Camera", null, x, y);
			go.tag = "MainCamera";
			go.transform.localPosition = new Vector3(x, y, -10);
			Camera camera = go.AddComponent<Camera>();
			camera.orthographicSize = size;
			return camera;
		}

		public static AudioSource Audio(GameObject go, string clip = null)
		{
			AudioSource source = go.AddComponent<AudioSource>();
			if (clip != null) source.clip = Clip(clip);
			return source;
		}

		// Blank art: named assets with nothing in them.
		public static Sprite Sprite(string name) { return new Sprite { name = name }; }
		public static AudioClip Clip(string name) { return new AudioClip { name = name }; }
		public static Texture Texture(string name) { return new Texture { name = name }; }
		public static Sprite[] Sprites(string name, int count)
		{
			Sprite[] sprites = new Sprite[count];
			for (int i = 0; i < count; i++) sprites[i] = Sprite(name + i);
			return sprites;
		}

		public static Animation Animation(GameObject go, params string[] clips)
		{
			Animation animation = go.AddComponent<Animation>();
			foreach (string clip in clips) animation.AddClip(clip);
			return animation;
		}

		// A prefab: kept out of the scene until it is instantiated; a Resources one is also loadable by name.
		public static GameObject Prefab(GameObject go, string resourceName = null)
		{
			EngineLoop.MakePrefab(go);
			if (resourceName != null) UnityEngine.Resources.Prefabs[resourceName] = go;
			return go;
		}

		public static void Scene(string name, Action builder)
		{
			EngineLoop.Scenes[name] = builder;
			if (!EngineLoop.SceneOrder.Contains(name)) EngineLoop.SceneOrder.Add(name);
		}
	}
}
