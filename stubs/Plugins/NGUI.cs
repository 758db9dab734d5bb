// Stand-in for the NGUI plug-in: widgets (sprites, labels), layout (tables, grids), the event camera, button messages and tweens
// (UIButtonTween stands beside the AnimationOrTween enums it uses, in src/IxtaFen/AnimationOrTween).
// Nothing is rendered; layout and tweens move the transforms as NGUI does, and finished tweens send their callback.
using System;
using System.Collections.Generic;
using UnityEngine;

// NGUI's atlas, under the name the game's scripts use: the texture its sprites are cut from.
public class UIBaseAtlas : MonoBehaviour
{
	public Texture2D texture;
}

public abstract class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int depth;
	public float alpha { get { return color.a; } set { color.a = value; } }

	// The stand-in's drawing: a record of the widget where the camera shows it (its localScale is its size): kind
	// "UISprite"/"UILabel"... with its tint when not white, text = the label's text or the name of the object a click
	// on it reaches (the nearest one with a collider), texture = the sprite's name. A filled sprite's kind goes on
	// with its fill direction and amount.
	void OnGUI()
	{
		if (Event.current.type != EventType.Repaint) return;
		Camera cam = UICamera.eventCamera;
		if (cam == null) return;
		Vector3 a = cam.WorldToScreenPoint(transform.TransformPoint(new Vector3(-0.5f, -0.5f, 0f)));
		Vector3 b = cam.WorldToScreenPoint(transform.TransformPoint(new Vector3(0.5f, 0.5f, 0f)));
		Rect r = Rect.MinMaxRect(Math.Min(a.x, b.x), Screen.height - Math.Max(a.y, b.y), Math.Max(a.x, b.x), Screen.height - Math.Min(a.y, b.y));
		string kind = GetType().Name;
		if (color != Color.white) kind += " #" + ((Color32)color).r.ToString("x2") + ((Color32)color).g.ToString("x2") + ((Color32)color).b.ToString("x2") + ((Color32)color).a.ToString("x2");
		if (this is UIFilledSprite) kind += " " + ((UIFilledSprite)this).fillDirection + " " + ((UIFilledSprite)this).fillAmount.ToString(System.Globalization.CultureInfo.InvariantCulture);
		GUI.s_Records.Add(new GuiRecord { Kind = kind, Rect = r, Text = Caption(), Texture = this is UISprite ? ((UISprite)this).spriteName : null });
	}
	protected virtual string Caption()
	{
		for (Transform t = transform; t != null; t = t.parent)
			if (t.GetComponent<Collider>() != null) return t.name;
		return name;
	}
}

public class UISprite : UIWidget
{
	public UIBaseAtlas atlas;
	public string spriteName;
	// The texture the sprite is cut from: the atlas texture, else the sprite's own name.
	public string TextureName { get { return atlas != null && atlas.texture != null ? atlas.texture.name : spriteName; } }
}

public class UISlicedSprite : UISprite { }

public class UIFilledSprite : UISprite
{
	public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
	public FillDirection fillDirection = FillDirection.Radial360;
	public float fillAmount = 1f;
	public bool invert;
}

public class UILabel : UIWidget
{
	public string text = "";
	protected override string Caption() { return text; }
}

// Lays its active children out in rows and columns of the children's own sizes (localScale), as NGUI's table.
public class UITable : MonoBehaviour
{
	public enum Direction { Down, Up }
	public int columns;
	public Direction direction = Direction.Down;
	public Vector2 padding = Vector2.zero;
	public bool sorted;
	public bool hideInactive = true;
	public bool repositionNow;

	List<Transform> Children()
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform t in transform)
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		return list;
	}
	public void Reposition()
	{
		List<Transform> children = Children();
		float x = 0f, y = 0f, rowHeight = 0f;
		int col = 0;
		foreach (Transform t in children)
		{
			Vector3 size = Size(t);
			Vector3 pos = t.localPosition;
			pos.x = padding.x + x;
			pos.y = direction == Direction.Down ? -padding.y - y : padding.y + y;
			t.localPosition = pos;
			x += size.x + padding.x * 2f;
			rowHeight = Math.Max(rowHeight, Math.Abs(size.y) + padding.y * 2f);
			if (columns > 0 && ++col >= columns) { col = 0; x = 0f; y += rowHeight; rowHeight = 0f; }
		}
		repositionNow = false;
	}
	// A child's size: the bounds of the widgets it holds, in its parent's units (NGUI's relative widget bounds); its
	// own scale when it holds none.
	static Vector3 Size(Transform child)
	{
		bool any = false;
		Vector3 min = Vector3.zero, max = Vector3.zero;
		foreach (UIWidget w in child.GetComponentsInChildren<UIWidget>())
			foreach (Vector3 c in new[] { new Vector3(-0.5f, -0.5f, 0f), new Vector3(0.5f, 0.5f, 0f) })
			{
				Vector3 p = child.parent.InverseTransformPoint(w.transform.TransformPoint(c));
				min = any ? Vector3.Min(min, p) : p; max = any ? Vector3.Max(max, p) : p;
				any = true;
			}
		return any ? max - min : child.localScale;
	}
	void Start() { Reposition(); }
	void LateUpdate() { if (repositionNow) Reposition(); }
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f, cellHeight = 200f;
	public bool repositionNow;
	public bool sorted;
	public bool hideInactive = true;

	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform t in transform)
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			float depth = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, depth) : new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
		repositionNow = false;
	}
	void Start() { Reposition(); }
	void LateUpdate() { if (repositionNow) Reposition(); }
}

public class UIDragPanelContents : MonoBehaviour { }

// NGUI's event system, on the camera that shows the widgets: the object under the pointer (the nearest collider the
// camera's ray meets) gets OnPress(true) when pressed, OnDrag(delta) while the pointer moves held, OnPress(false) on
// release and then OnClick when released over the same object.
public class UICamera : MonoBehaviour
{
	static readonly List<UICamera> s_List = new List<UICamera>();
	GameObject mPressed;
	Vector3 mLast;

	// The camera the widgets are seen and touched through.
	public static Camera eventCamera
	{
		get
		{
			foreach (UICamera c in s_List)
				if (c != null && c.isActiveAndEnabled && c.GetComponent<Camera>() != null) return c.GetComponent<Camera>();
			return null;
		}
	}
	void OnEnable() { s_List.Add(this); }
	void OnDisable() { s_List.Remove(this); }

	GameObject Hovered()
	{
		RaycastHit hit;
		return Physics.Raycast(GetComponent<Camera>().ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider.gameObject : null;
	}
	void Update()
	{
		Vector3 pos = Input.mousePosition;
		if (Input.GetMouseButtonDown(0))
		{
			mPressed = Hovered();
			if (mPressed != null) mPressed.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		}
		else if (Input.GetMouseButton(0) && mPressed != null && pos != mLast)
			mPressed.SendMessage("OnDrag", (Vector2)(pos - mLast), SendMessageOptions.DontRequireReceiver);
		if (Input.GetMouseButtonUp(0) && mPressed != null)
		{
			GameObject pressed = mPressed;
			mPressed = null;
			pressed.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			if (Hovered() == pressed) pressed.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
		mLast = pos;
	}
}

// Sends functionName(gameObject) to the target (or to itself) when the object is clicked.
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren;

	void OnClick() { if (trigger == Trigger.OnClick) Send(); }
	void OnDoubleClick() { if (trigger == Trigger.OnDoubleClick) Send(); }
	void OnPress(bool isPressed) { if (trigger == (isPressed ? Trigger.OnPress : Trigger.OnRelease)) Send(); }
	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject t = target != null ? target : gameObject;
		if (includeChildren) t.BroadcastMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		else t.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

// Sets the target active (or inactive, state false) when the object is clicked.
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;
	void OnClick() { NGUITools.SetActive(target, state); }
}

// Runs from 0 to 1 over duration (Once, Loop or PingPong); each frame it samples, and at the end of a Once run it
// disables itself and sends callWhenFinished(this) to eventReceiver.
public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
	public enum Style { Once, Loop, PingPong }
	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float duration = 1f;
	public float delay;
	public int tweenGroup;
	public GameObject eventReceiver;
	public string callWhenFinished;

	float mFactor;
	float mAmountPerDelta = 1f;
	float mStartTime = -1f;

	public float amountPerDelta { get { if (duration > 0f) mAmountPerDelta = Math.Abs(1f / duration) * Math.Sign(mAmountPerDelta); else mAmountPerDelta = 1000f * Math.Sign(mAmountPerDelta); return mAmountPerDelta; } }
	public float factor { get { return mFactor; } }

	protected virtual void Start() { Update(); }
	protected virtual void Update()
	{
		if (mStartTime < 0f) mStartTime = Time.time + delay;
		if (Time.time < mStartTime) return;
		mFactor += amountPerDelta * Time.deltaTime;
		if (style == Style.Loop) { if (mFactor > 1f) mFactor -= (float)Math.Floor(mFactor); }
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - (float)Math.Floor(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= (float)Math.Floor(mFactor); mAmountPerDelta = -mAmountPerDelta; }
		}
		if (style == Style.Once && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
		else Sample(mFactor, false);
	}
	public void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		if (method == Method.EaseIn) val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
		else if (method == Method.EaseOut) val = Mathf.Sin(0.5f * Mathf.PI * val);
		else if (method == Method.EaseInOut) { const float pi2 = Mathf.PI * 2f; val = val - Mathf.Sin(val * pi2) / pi2; }
		OnUpdate(val, isFinished);
	}
	public void Play(bool forward)
	{
		mAmountPerDelta = Math.Abs(amountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		enabled = true;
	}
	public void Reset() { mStartTime = -1f; mFactor = mAmountPerDelta < 0f ? 1f : 0f; Sample(mFactor, false); }
	public void Toggle() { if (mFactor > 0f) mAmountPerDelta = -amountPerDelta; else mAmountPerDelta = Math.Abs(amountPerDelta); enabled = true; }
	protected abstract void OnUpdate(float factor, bool isFinished);

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStartTime = -1f;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mAmountPerDelta = Math.Abs(comp.amountPerDelta);
		comp.style = Style.Once;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.enabled = true;
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public Vector3 position { get { return transform.localPosition; } set { transform.localPosition = value; } }
	protected override void OnUpdate(float factor, bool isFinished) { position = from * (1f - factor) + to * factor; }
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = comp.position;
		comp.to = pos;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public bool updateTable;
	public Vector3 scale { get { return transform.localScale; } set { transform.localScale = value; } }
	protected override void OnUpdate(float factor, bool isFinished)
	{
		scale = from * (1f - factor) + to * factor;
		if (updateTable)
		{
			UITable table = transform.parent == null ? null : transform.parent.GetComponent<UITable>();
			if (table != null) table.repositionNow = true;
		}
	}
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = comp.scale;
		comp.to = scale;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject("GameObject");
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}
	// A child object carrying the widget, drawn above the parent's other widgets.
	public static T AddWidget<T>(GameObject go) where T : UIWidget
	{
		int depth = CalculateNextDepth(go);
		T widget = AddChild(go).AddComponent<T>();
		widget.depth = depth;
		widget.gameObject.name = typeof(T).Name;
		return widget;
	}
	public static int CalculateNextDepth(GameObject go)
	{
		int depth = -1;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>()) depth = Math.Max(depth, w.depth);
		return depth + 1;
	}
	// A box collider around the object's widgets.
	public static BoxCollider AddWidgetCollider(GameObject go)
	{
		if (go == null) return null;
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box == null) box = go.AddComponent<BoxCollider>();
		Vector3 min = Vector3.zero, max = Vector3.zero;
		bool any = false;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>())
		{
			Vector3 s = w.transform.localScale, p = w.transform.localPosition;
			Vector3 a = p - s * 0.5f, b = p + s * 0.5f;
			min = any ? Vector3.Min(min, a) : a; max = any ? Vector3.Max(max, b) : b;
			any = true;
		}
		box.center = (min + max) * 0.5f;
		box.size = new Vector3(max.x - min.x, max.y - min.y, 0f);
		return box;
	}
	// The number at the end of a name ("Item_12" is 12); 0 when there is none.
	public static int ParseIndex(string name)
	{
		if (string.IsNullOrEmpty(name)) return 0;
		int i = name.Length;
		while (i > 0 && char.IsDigit(name[i - 1])) i--;
		int value;
		return int.TryParse(name.Substring(i), out value) ? value : 0;
	}
	public static void SetActive(GameObject go, bool state) { if (go != null) go.SetActiveRecursively(state); }
	public static void Destroy(UnityEngine.Object obj) { if (obj != null) UnityEngine.Object.Destroy(obj); }
	public static string GetName<T>() { return typeof(T).Name; }
}
