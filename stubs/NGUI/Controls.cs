// Stand-in for NGUI 2.x (the UI library): buttons, checkboxes, sliders, scroll bars, panels, tweens.
// A plain stand-in written from the game's calls, not NGUI's code.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public GameObject tweenTarget;
	public Color hover, pressed, disabledColor, defaultColor = Color.white;
	public float duration = 0.2f;
	public bool isEnabled
	{
		get { Collider c = collider; return enabled && (c == null || c.enabled); }
		set { Collider c = collider; if (c != null) c.enabled = value; enabled = value; }
	}
	public void UpdateColor(bool shouldBeEnabled, bool immediate) { }
}

public class UIButtonColor : UIButton { }

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren;

	void OnClick() { if (trigger == Trigger.OnClick) Send(); }
	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject go = target != null ? target : gameObject;
		if (includeChildren) go.BroadcastMessage(functionName, gameObject);
		else go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f), pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;
}

public class UIButtonSound : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease }
	public AudioClip audioClip;
	public Trigger trigger = Trigger.OnClick;
	public float volume = 1f, pitch = 1f;
}

public class UICamera : MonoBehaviour
{
	public static int currentTouchID = -1;
	public static UICamera current;
	public static GameObject selectedObject, hoveredObject;
	public static Vector2 lastTouchPosition;
	public bool useMouse = true, useTouch = true, useKeyboard = true;
}

/// <summary>Setting isChecked sends OnActivate(bool) to its object, as NGUI does.</summary>
public class UICheckbox : MonoBehaviour
{
	public static UICheckbox current;
	UISprite mCheckSprite;
	public UISprite checkSprite
	{
		get
		{
			if (mCheckSprite == null)
			{
				GameObject go = new GameObject(name + " Check");
				go.transform.parent = transform;
				mCheckSprite = go.AddComponent<UISprite>();
			}
			return mCheckSprite;
		}
		set { mCheckSprite = value; }
	}
	public Animation checkAnimation;
	public bool startsChecked = true, optionCanBeNone;
	public Transform radioButtonRoot;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	bool mChecked = true, mStarted;

	/// <summary>A radio button (radioButtonRoot set) is not unchecked by a click or a set, unless optionCanBeNone.</summary>
	public bool isChecked { get { return mChecked; } set { if (radioButtonRoot == null || value || optionCanBeNone || !mStarted) Set(value); } }

	void Start()
	{
		if (!mStarted) { mStarted = true; mChecked = !startsChecked; Set(startsChecked); }
	}

	void OnClick() { if (enabled) isChecked = !isChecked; }

	void Set(bool state)
	{
		mStarted = true;
		if (mChecked == state) return;
		if (radioButtonRoot != null && state)
			foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>())
				if (other != this && other.radioButtonRoot == radioButtonRoot) other.Set(false);
		mChecked = state;
		if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
		current = this;
		GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
		if (!string.IsNullOrEmpty(functionName)) receiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
	}
}

public class Animation : Behaviour
{
	public bool isPlaying;
	public bool Play() { isPlaying = true; return true; }
	public void Stop() { isPlaying = false; }
}

/// <summary>Setting sliderValue sends OnSliderChange(float) to its event receiver, as NGUI does.</summary>
public class UISlider : MonoBehaviour
{
	public static UISlider current;
	public Transform foreground, thumb;
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	public int numberOfSteps;
	float mValue = 1f;
	public float rawValue { get { return mValue; } set { sliderValue = value; } }
	public float sliderValue
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			mValue = v;
			current = this;
			GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
			if (!string.IsNullOrEmpty(functionName)) receiver.SendMessage(functionName, v, SendMessageOptions.DontRequireReceiver);
		}
	}
	public void ForceUpdate() { }
}

public class UIScrollBar : MonoBehaviour
{
	UISprite mBackground, mForeground;
	public float scrollValue, barSize = 1f, alpha = 1f;
	public UISprite background { get { return mBackground ?? (mBackground = Part("Background")); } set { mBackground = value; } }
	public UISprite foreground { get { return mForeground ?? (mForeground = Part("Foreground")); } set { mForeground = value; } }
	UISprite Part(string part)
	{
		GameObject go = new GameObject(name + " " + part);
		go.transform.parent = transform;
		return go.AddComponent<UISprite>();
	}
	public void ForceUpdate() { }
}

public class UIDraggablePanel : MonoBehaviour
{
	public enum DragEffect { None, Momentum, MomentumAndSpring }
	public enum ShowCondition { Always, OnlyIfNeeded, WhenDragging }
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;
	public UIScrollBar horizontalScrollBar, verticalScrollBar;
	public Vector3 scale = new Vector3(1, 0, 0);
	public bool restrictWithinPanel = true, repositionClipping;
	public float momentumAmount = 35f;
	public void ResetPosition() { }
	public void UpdateScrollbars(bool recalculateBounds) { }
	public void MoveRelative(Vector3 relative) { transform.localPosition += relative; }
	public void SetDragAmount(float x, float y, bool updateScrollbars) { }
	public void RestrictWithinBounds(bool instant) { }
	public void DisableSpring() { }
}

public class UITweener : MonoBehaviour
{
	public float duration = 1f, delay;
	public GameObject eventReceiver;
	public string callWhenFinished;
	protected float mFactor;
	protected float mStart = -1f;

	protected virtual void OnUpdate(float factor, bool isFinished) { }

	void Update()
	{
		if (mStart < 0f) mStart = Time.time + delay;
		if (Time.time < mStart) return;
		mFactor = duration > 0f ? Mathf.Clamp01((Time.time - mStart) / duration) : 1f;
		OnUpdate(mFactor, mFactor >= 1f);
		if (mFactor >= 1f)
		{
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
		comp.duration = duration;
		comp.mStart = -1f;
		comp.mFactor = 0f;
		comp.enabled = true;
		return comp;
	}
}

/// <summary>Scales its object from its current scale to the given one over the duration.</summary>
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public Vector3 scale { get { return transform.localScale; } set { transform.localScale = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { scale = from * (1f - factor) + to * factor; }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = comp.scale;
		comp.to = scale;
		if (duration <= 0f) { comp.scale = scale; comp.enabled = false; }
		return comp;
	}
}

public static class NGUITools
{
	public static float soundVolume = 1f;
	public static void Destroy(UnityEngine.Object obj) { UnityEngine.Object.Destroy(obj); }
	public static void DestroyImmediate(UnityEngine.Object obj) { UnityEngine.Object.DestroyImmediate(obj); }
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject("GameObject");
		go.transform.parent = parent.transform;
		return go;
	}
	public static AudioSource PlaySound(AudioClip clip, float volume) { return null; }
	public static AudioSource PlaySound(AudioClip clip) { return null; }
}
