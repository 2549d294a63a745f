// Stand-in for the NGUI plug-in's button and input components: UIButtonMessage (forwards taps to a
// target), UIButtonColor and UIButtonScale (press/hover feedback), UIPopupList and UISlider.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnPress, OnRelease }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnPress(bool isPressed)
	{
		if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))) Send();
	}

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick) Send();
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		if (target == null) target = gameObject;
		target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIButtonColor : MonoBehaviour
{
	public Color hover = new Color(0.6f, 1f, 0.2f, 1f);
	public Color pressed = new Color(0.5f, 0.5f, 0.5f, 1f);
	public float duration = 0.2f;

	UIWidget mWidget;
	Color mRest, mFrom, mTo;
	float mTime = -1f;
	bool mHover, mPress;

	void OnPress(bool isPressed) { if (enabled) Set(isPressed, mHover); }

	// Tweens the widget on this object (or its first child widget) to pressed, hover, or back to the
	// colour it had before the button left its rest state.
	void Set(bool press, bool over)
	{
		if (mWidget == null) mWidget = GetComponentInChildren<UIWidget>();
		if (mWidget == null) return;
		if (!mPress && !mHover) mRest = mTime >= 0f ? mTo : mWidget.color;
		mPress = press; mHover = over;
		mFrom = mWidget.color;
		mTo = press ? pressed : over ? hover : mRest;
		mTime = 0f;
		Step(0f);
	}

	void Update() { Step(Time.deltaTime); }

	void Step(float dt)
	{
		if (mTime < 0f || mWidget == null) return;
		mTime += dt;
		float t = duration > 0f ? Mathf.Clamp01(mTime / duration) : 1f;
		mWidget.color = Color.Lerp(mFrom, mTo, t);
		if (t >= 1f) mTime = -1f;
	}
}

public class UIButtonScale : MonoBehaviour
{
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;

	Vector3 mScale;
	bool mStarted, mHover, mPress;

	void Start() { Init(); }
	void Init() { if (!mStarted) { mStarted = true; mScale = transform.localScale; } }

	void OnPress(bool isPressed) { if (enabled) { Init(); mPress = isPressed; Apply(); } }

	// Tweens this object's scale to its rest scale times the pressed or hover factor.
	void Apply()
	{
		Vector3 f = mPress ? pressed : mHover ? hover : new Vector3(1f, 1f, 1f);
		TweenScale.Begin(gameObject, duration, new Vector3(mScale.x * f.x, mScale.y * f.y, mScale.z * f.z));
	}
}

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public Color textColor = new Color(1f, 1f, 1f, 1f);
	public Color backgroundColor = new Color(1f, 1f, 1f, 1f);
	public Color highlightColor = new Color(1f, 1f, 1f, 1f);

	string mSelection;

	// Choosing a different item tells this object through OnSelectionChange(string).
	public string selection
	{
		get { return mSelection; }
		set
		{
			if (mSelection == value) return;
			mSelection = value;
			gameObject.SendMessage("OnSelectionChange", value, SendMessageOptions.DontRequireReceiver);
		}
	}

	// A tap opens the list: a "Drop-down List" child with one tappable label per item.
	void OnClick()
	{
		if (transform.Find("Drop-down List") != null) return;
		GameObject list = new GameObject("Drop-down List");
		list.transform.parent = transform;
		foreach (string item in items)
		{
			GameObject choice = new GameObject(item);
			choice.transform.parent = list.transform;
			choice.AddComponent<BoxCollider>();
			choice.AddComponent<UILabel>().text = item;
			choice.AddComponent<UIPopupChoice>().list = this;
		}
	}

	internal void Choose(string item)
	{
		Destroy(transform.Find("Drop-down List").gameObject);
		selection = item;
	}
}

// An item of an open popup list: a tap chooses it and closes the list.
public class UIPopupChoice : MonoBehaviour
{
	public UIPopupList list;
	void OnClick() { list.Choose(name); }
}

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	// Clamped to 0..1; a change tells this object through OnSliderChange(float).
	public float sliderValue
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			gameObject.SendMessage("OnSliderChange", v, SendMessageOptions.DontRequireReceiver);
		}
	}
}
