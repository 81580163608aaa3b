// Stand-in for Unity's UI and events: UnityEvent with runtime and persistent (inspector) listeners, the
// editor's UnityEventTools that adds the persistent ones, Canvas, Graphic with CrossFadeAlpha, Text, Image,
// RawImage, Button, Toggle, Slider. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public abstract class UnityEventBase
	{
		// Listeners wired in the inspector are copied with the object, their targets pointed at the copy.
		internal List<Delegate> persistent = new List<Delegate>();
		internal List<Delegate> runtime = new List<Delegate>();
		internal object CopyFor(Dictionary<Object, Object> map)
		{
			UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType());
			foreach (Delegate d in persistent)
			{
				Object target = d.Target as Object, mapped;
				copy.persistent.Add(target != null && map.TryGetValue(target, out mapped) ? Delegate.CreateDelegate(d.GetType(), mapped, d.Method) : d);
			}
			return copy;
		}
		protected void Fire(params object[] args)
		{
			foreach (Delegate d in persistent.ToArray()) Run(d, args);
			foreach (Delegate d in runtime.ToArray()) Run(d, args);
		}
		static void Run(Delegate d, object[] args)
		{
			Object target = d.Target as Object;
			if (!ReferenceEquals(target, null) && target.destroyed) return;
			try { d.DynamicInvoke(args); }
			catch (System.Reflection.TargetInvocationException e) { EngineLoop.OnException(e.InnerException); }
		}
	}
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { runtime.Add(call); }
		public void Invoke() { Fire(); }
	}
	/// <summary>
	/// UnityEvent&lt;T0&gt; here has only Invoke, so its listeners can only be added through
	/// UnityEventTools, whereas Unity's UnityEvent&lt;T0&gt; also has AddListener and
	/// RemoveListener.
	/// </summary>
	public class UnityEvent<T0> : UnityEventBase
	{
		public void Invoke(T0 arg0) { Fire(arg0); }
	}
}

namespace UnityEditor.Events
{
	using UnityEngine.Events;
	public static class UnityEventTools
	{
		public static void AddPersistentListener(UnityEvent unityEvent, UnityAction call) { unityEvent.persistent.Add(call); }
		public static void AddPersistentListener<T0>(UnityEvent<T0> unityEvent, UnityAction<T0> call) { unityEvent.persistent.Add(call); }
	}
}

namespace UnityEngine
{
	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		float fadeFrom = 1f, fadeTo = 1f, fadeStart, fadeLength;
		bool fadeRealtime;
		// The alpha that CrossFadeAlpha gives: it reaches its target after the duration.
		public float alpha
		{
			get
			{
				float now = fadeRealtime ? Time.unscaledTime : Time.time;
				return fadeLength <= 0f ? fadeTo : Mathf.Lerp(fadeFrom, fadeTo, (now - fadeStart) / fadeLength);
			}
		}
		/// <summary>
		/// Unity's Graphic has no alpha property, and its CrossFadeAlpha tweens the
		/// CanvasRenderer's alpha; this stub only records the fade, and alpha works it out from the
		/// clock.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fadeFrom = this.alpha;
			fadeTo = alpha;
			fadeRealtime = ignoreTimeScale;
			fadeStart = ignoreTimeScale ? Time.unscaledTime : Time.time;
			fadeLength = duration;
		}
	}
	public class MaskableGraphic : Graphic { }
	public class Text : MaskableGraphic
	{
		public string text = "";
	}
	public class Image : MaskableGraphic
	{
		public Sprite sprite, overrideSprite;
	}
	public class RawImage : MaskableGraphic { }

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;
		/// <summary>
		/// Falls back to GetComponent&lt;Image&gt;() when targetGraphic is not an Image, unlike
		/// Unity, whose image gives only targetGraphic as Image.
		/// </summary>
		public Image image { get { return targetGraphic as Image ?? GetComponent<Image>(); } }
	}
	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		[SerializeField] bool on;
		public bool isOn
		{
			get { return on; }
			set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
		}
	}
	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue, maxValue = 1f;
		[SerializeField] float current;
		public float value
		{
			get { return current; }
			set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == current) return; current = v; onValueChanged.Invoke(v); }
		}
	}
}
