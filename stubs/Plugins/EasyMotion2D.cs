// Stand-in for the EasyMotion2D plug-in: sprites cut from textures, sprite animation clips with named segments,
// the component that plays them and the renderer that shows them (with the game's click hook). Nothing is drawn:
// the animation advances its frames in time and the renderer answers clicks inside the sprite's area.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Sprite : ScriptableObject
{
	public string textureName = "";
	public Texture2D image;
	public Rect imageRect;
	public Vector2 pivot;

	public void SaveToFile(BinaryWriter bw)
	{
		bw.Write(name ?? "");
		bw.Write(image != null ? image.name : textureName ?? "");
		bw.Write(imageRect.x); bw.Write(imageRect.y); bw.Write(imageRect.width); bw.Write(imageRect.height);
		bw.Write(pivot.x); bw.Write(pivot.y);
	}
	public void LoadFromFile(BinaryReader br, Texture2D texture)
	{
		name = br.ReadString();
		textureName = br.ReadString();
		imageRect = new Rect(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
		pivot = new Vector2(br.ReadSingle(), br.ReadSingle());
		image = texture;
	}
	// Finds the texture the sprite is cut from.
	public void Init()
	{
		if (image == null && !string.IsNullOrEmpty(textureName))
			image = (Texture2D)Resources.Load(textureName, typeof(Texture2D));
	}
	public void Release() { image = null; }
}

public class SpriteAnimationClip : ScriptableObject
{
	public struct Frame { public float time; public string sprite; }
	public struct Segment { public string name; public float start, end; }

	public float frameRate = 30f;
	public WrapMode wrapMode = WrapMode.Loop;
	public Vector2 size;
	public bool invert;
	public List<Frame> frames = new List<Frame>();
	public List<Segment> segments = new List<Segment>();
	public Dictionary<string, Sprite> SpriteCache = new Dictionary<string, Sprite>();
	public Dictionary<string, AudioClip> AudioCache = new Dictionary<string, AudioClip>();

	public float length { get { return frames.Count == 0 ? 0f : frames[frames.Count - 1].time + 1f / Math.Max(1f, frameRate); } }
	public bool ContainsSegment(string segmentName) { return segments.Exists(s => s.name == segmentName); }

	public void SaveToFile(BinaryWriter bw)
	{
		bw.Write(name ?? ""); bw.Write(frameRate); bw.Write((int)wrapMode); bw.Write(size.x); bw.Write(size.y);
		bw.Write(frames.Count);
		foreach (Frame f in frames) { bw.Write(f.time); bw.Write(f.sprite ?? ""); }
		bw.Write(segments.Count);
		foreach (Segment s in segments) { bw.Write(s.name ?? ""); bw.Write(s.start); bw.Write(s.end); }
		bw.Write(SpriteCache.Count);
		foreach (Sprite s in SpriteCache.Values) s.SaveToFile(bw);
	}
	public void LoadFromFile(BinaryReader br)
	{
		name = br.ReadString(); frameRate = br.ReadSingle(); wrapMode = (WrapMode)br.ReadInt32(); size = new Vector2(br.ReadSingle(), br.ReadSingle());
		frames.Clear();
		for (int i = br.ReadInt32(); i > 0; i--) frames.Add(new Frame { time = br.ReadSingle(), sprite = br.ReadString() });
		segments.Clear();
		for (int i = br.ReadInt32(); i > 0; i--) segments.Add(new Segment { name = br.ReadString(), start = br.ReadSingle(), end = br.ReadSingle() });
		SpriteCache.Clear();
		for (int i = br.ReadInt32(); i > 0; i--)
		{
			Sprite s = CreateInstance<Sprite>();
			s.LoadFromFile(br, null);
			s.Init();
			SpriteCache[s.name] = s;
		}
	}
}

public class SpriteAnimationState
{
	public SpriteAnimationClip _clip;
	public string name;
	public bool enabled;
	public float time;
	public float speed = 1f;
	public float weight = 1f;
	public WrapMode wrapMode;
	public SpriteAnimationClip clip { get { return _clip; } }
	public float length { get { return _clip == null ? 0f : _clip.length; } }
	public float normalizedTime { get { return length > 0f ? time / length : 1f; } set { time = value * length; } }
}

// Plays clips by name: each frame the playing state's time advances; a clip that does not loop stops at its end.
public class SpriteAnimation : MonoBehaviour
{
	readonly Dictionary<string, SpriteAnimationState> m_States = new Dictionary<string, SpriteAnimationState>();
	SpriteAnimationState m_Current;
	public bool playAutomatically;

	public SpriteAnimationState this[string name] { get { SpriteAnimationState s; return name != null && m_States.TryGetValue(name, out s) ? s : null; } }
	public SpriteAnimationClip clip { get { return m_Current == null ? null : m_Current._clip; } }
	public bool isPlaying { get { return m_Current != null && m_Current.enabled; } }
	public int GetClipCount() { return m_States.Count; }

	public void AddClip(SpriteAnimationClip clip) { AddClip(clip, clip.name); }
	public void AddClip(SpriteAnimationClip clip, string newName) { m_States[newName] = new SpriteAnimationState { _clip = clip, name = newName, wrapMode = clip.wrapMode }; }
	public void RemoveClip(string clipName) { if (m_Current != null && m_Current.name == clipName) m_Current = null; m_States.Remove(clipName); }
	public bool Play(string name)
	{
		SpriteAnimationState s = this[name];
		if (s == null) return false;
		if (m_Current != null && m_Current != s) m_Current.enabled = false;
		m_Current = s;
		s.enabled = true;
		s.time = 0f;
		return true;
	}
	public bool Play() { return m_Current != null && Play(m_Current.name); }
	public bool IsPlaying(string name) { SpriteAnimationState s = this[name]; return s != null && s.enabled; }
	public void Stop() { if (m_Current != null) m_Current.enabled = false; }
	public void Stop(string name) { SpriteAnimationState s = this[name]; if (s != null) s.enabled = false; }
	public void StopAll() { foreach (SpriteAnimationState s in m_States.Values) s.enabled = false; }

	void Update()
	{
		SpriteAnimationState s = m_Current;
		if (s == null || !s.enabled) return;
		s.time += Time.deltaTime * s.speed;
		float len = s.length;
		if (len <= 0f) return;
		if (s.wrapMode == WrapMode.Loop) s.time = Mathf.Repeat(s.time, len);
		else if (s.wrapMode == WrapMode.PingPong) s.time = Mathf.PingPong(s.time, len);
		else if (s.time >= len) { s.time = len; if (s.wrapMode != WrapMode.ClampForever) s.enabled = false; }
	}
}

// Shows the current frame of the SpriteAnimation beside it. The game's click hook: when clickEvent is set and
// _mousePosition (world units) falls inside the sprite's area, the handler is called once (sender, null).
public class SpriteRenderer : MonoBehaviour
{
	public bool visible = true;
	public int depth;
	public Color color = Color.white;
	public Delegate clickEvent;
	public Vector2 _mousePosition;

	// The clip's size, from the transform's position (its lower-left corner) by its scale.
	public Rect area
	{
		get
		{
			SpriteAnimation anim = GetComponent<SpriteAnimation>();
			Vector2 size = anim != null && anim.clip != null ? anim.clip.size : Vector2.zero;
			Vector3 p = transform.position, s = transform.lossyScale;
			float x0 = p.x, x1 = p.x + size.x * s.x, y0 = p.y, y1 = p.y + size.y * s.y;
			return Rect.MinMaxRect(Math.Min(x0, x1), Math.Min(y0, y1), Math.Max(x0, x1), Math.Max(y0, y1));
		}
	}

	void LateUpdate()
	{
		if (clickEvent == null || !visible || !area.Contains(_mousePosition)) return;
		Delegate handler = clickEvent;
		clickEvent = null;
		handler.DynamicInvoke(this, null);
	}
}

// The render settings asset of EasyMotion2D (shader and blending of the sprites drawn with it).
public class SpriteRenderModeSetting : ScriptableObject
{
	public Shader shader;
	public int sortingOrder;
}
