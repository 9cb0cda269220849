// Stand-in for NGUI 2.x (the UI library): buttons, checkboxes, sliders, scroll bars, panels, tweens.
// A plain stand-in written from the game's calls, not NGUI's code.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled
	{
		get { Collider c = collider; return enabled && (c == null || c.enabled); }
		set { Collider c = collider; if (c != null) c.enabled = value; enabled = value; }
	}
}

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren;

	/// <summary>
	/// Only the OnClick trigger sends in this stub; NGUI's also sends on hover, press, release and
	/// double click when so set.
	/// </summary>
	void OnClick() { if (trigger == Trigger.OnClick) Send(); }
	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject go = target != null ? target : gameObject;
		if (includeChildren) go.BroadcastMessage(functionName, gameObject);
		else go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>
/// This stub has an empty body, while NGUI's scales its target on hover and press.
/// </summary>
public class UIButtonScale : MonoBehaviour { }

public class UIButtonSound : MonoBehaviour
{
	public float volume = 1f;
}

public class UICamera : MonoBehaviour
{
	public static int currentTouchID = -1;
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
			// This stub makes a sprite on the first read when none is set, while NGUI's gives
			// null.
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

/// <summary>Setting sliderValue sends OnSliderChange(float) to its event receiver, as NGUI does.</summary>
public class UISlider : MonoBehaviour
{
	public static UISlider current;
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	float mValue = 1f;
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
}

public class UIScrollBar : MonoBehaviour
{
	UISprite mBackground, mForeground;
	public UISprite background { get { return mBackground ?? (mBackground = Part("Background")); } set { mBackground = value; } }
	public UISprite foreground { get { return mForeground ?? (mForeground = Part("Foreground")); } set { mForeground = value; } }
	UISprite Part(string part)
	{
		GameObject go = new GameObject(name + " " + part);
		go.transform.parent = transform;
		return go.AddComponent<UISprite>();
	}
}

public class UIDraggablePanel : MonoBehaviour
{
	/// <summary>
	/// This stub does nothing, while NGUI's moves the panel's contents back to their start
	/// position.
	/// </summary>
	public void ResetPosition() { }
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
	public static void Destroy(UnityEngine.Object obj) { UnityEngine.Object.Destroy(obj); }
	public static void DestroyImmediate(UnityEngine.Object obj) { UnityEngine.Object.DestroyImmediate(obj); }
}
