// Stand-in for the Unity engine: the player loop. It keeps the live game objects, calls their behaviours' messages
// (found by name, public or private) in Unity's order, runs coroutines and invokes, dispatches the injected input to
// Update and OnGUI, keeps what the frame drew, and destroys objects at the end of the frame.
// The host and the tests drive it through the public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		// ---- state ----
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly HashSet<Behaviour> s_Awoken = new HashSet<Behaviour>(), s_Started = new HashSet<Behaviour>(), s_Enabled = new HashSet<Behaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly HashSet<Object> s_Destroying = new HashSet<Object>();
		static readonly Dictionary<MonoBehaviour, int> s_GuiDepth = new Dictionary<MonoBehaviour, int>();
		static readonly Dictionary<MonoBehaviour, List<GUI.WindowCall>> s_GuiWindows = new Dictionary<MonoBehaviour, List<GUI.WindowCall>>();
		static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
		sealed class Invocation { public MonoBehaviour Owner; public string Method; public float Due; }
		static readonly List<Invocation> s_Invokes = new List<Invocation>();
		static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

		enum InputKind { MouseDown, MouseDrag, MouseUp, KeyDown, KeyUp, Text }
		sealed class InputItem { public InputKind Kind; public Vector2 Position; public KeyCode Key; public string Text; }
		static readonly Queue<InputItem> s_Input = new Queue<InputItem>();
		static List<GuiRecord> s_LastRecords = new List<GuiRecord>();
		static Vector2 s_DragDelta;
		static float s_RealStart = -1f;

		// ---- the host's and the tests' API ----

		/// <summary>Seconds of game time each frame advances (default 1/30).</summary>
		public static float FrameSeconds = 1f / 30f;
		/// <summary>When true each frame waits until the wall clock has caught up with game time.</summary>
		public static bool RealTime;
		/// <summary>What the last frame drew (its Repaint pass), in drawing order, rects in screen pixels (y down).</summary>
		public static IList<GuiRecord> Records { get { return s_LastRecords.AsReadOnly(); } }
		/// <summary>Application.Quit was called.</summary>
		public static bool QuitRequested { get { return Application.s_QuitRequested; } }
		/// <summary>Live game objects, in creation order.</summary>
		public static IList<GameObject> Objects { get { return s_Objects.AsReadOnly(); } }
		/// <summary>Input not yet delivered to a frame.</summary>
		public static int PendingInput { get { return s_Input.Count; } }

		/// <summary>A new game object carrying the given components (Awake/OnEnable run now, Start before the first Update).</summary>
		public static GameObject CreateGameObject(string name, params Type[] components) { return new GameObject(name, components); }

		/// <summary>Runs one frame: Start, Update, coroutines and invokes, LateUpdate, OnGUI passes, end-of-frame destroys.</summary>
		public static void Frame()
		{
			if (s_RealStart < 0f) s_RealStart = Time.realtimeSinceStartup;
			Time.s_FrameCount++;
			Time.s_DeltaTime = FrameSeconds * Time.timeScale;
			Time.s_Time += Time.s_DeltaTime;

			InputItem input = s_Input.Count > 0 ? s_Input.Dequeue() : null;
			ApplyInput(input);

			foreach (MonoBehaviour b in Live()) if (!s_Started.Contains(b)) { s_Started.Add(b); Call(b, "Start"); }
			foreach (MonoBehaviour b in Live()) if (s_Started.Contains(b)) Call(b, "Update");
			RunInvokes();
			RunCoroutines(false);
			foreach (MonoBehaviour b in Live()) if (s_Started.Contains(b)) Call(b, "LateUpdate");
			RunGui(input);
			RunCoroutines(true);
			RunDestroys(false);
			ClearInput();
			if (QuitRequested && s_Objects.Count > 0) Shutdown();

			if (RealTime)
			{
				float ahead = Time.s_Time - (Time.realtimeSinceStartup - s_RealStart);
				if (ahead > 0f) Thread.Sleep((int)(ahead * 1000f));
			}
		}

		/// <summary>Runs n frames.</summary>
		public static void RunFrames(int n) { for (int i = 0; i < n && !QuitRequested; i++) Frame(); }

		/// <summary>
		/// Runs frames until the game settles (no input left, no download in flight, and the same drawing for
		/// <paramref name="quietFrames"/> frames in a row), the game quits, or maxFrames have run. Returns the frames run.
		/// Each frame gives background work (replies from the server) a moment of wall-clock time.
		/// <paramref name="busy"/>, when given, tells of work the game still waits for (a frame where it holds is not quiet).
		/// </summary>
		public static int RunUntilSettled(int maxFrames = 300, int quietFrames = 10, Func<bool> busy = null)
		{
			string last = null;
			int same = 0, n = 0;
			while (n < maxFrames && !QuitRequested)
			{
				Frame();
				n++;
				Thread.Sleep(2);
				string now = string.Join("\n", s_LastRecords.Select(r => r.ToString()));
				bool waiting = s_Input.Count > 0 || s_Coroutines.Any(c => c.m_Wait is WWW && !((WWW)c.m_Wait).isDone) || (busy != null && busy());
				same = now == last && !waiting ? same + 1 : 0;
				last = now;
				if (same >= quietFrames) break;
			}
			return n;
		}

		/// <summary>Queues a click (press this frame, release the next) at screen pixels x, y (y down, as GUI rects).</summary>
		public static void Click(float x, float y)
		{
			Vector2 p = new Vector2(x, y);
			s_Input.Enqueue(new InputItem { Kind = InputKind.MouseDown, Position = p });
			s_Input.Enqueue(new InputItem { Kind = InputKind.MouseUp, Position = p });
		}

		/// <summary>Queues a drag: press at (x0, y0), one frame per step moving to (x1, y1), release there.</summary>
		public static void Drag(float x0, float y0, float x1, float y1, int steps = 5)
		{
			steps = Math.Max(1, steps);
			s_Input.Enqueue(new InputItem { Kind = InputKind.MouseDown, Position = new Vector2(x0, y0) });
			for (int i = 1; i <= steps; i++)
				s_Input.Enqueue(new InputItem { Kind = InputKind.MouseDrag, Position = new Vector2(x0 + (x1 - x0) * i / steps, y0 + (y1 - y0) * i / steps) });
			s_Input.Enqueue(new InputItem { Kind = InputKind.MouseUp, Position = new Vector2(x1, y1) });
		}

		/// <summary>Clicks the centre of the last-drawn record of the last frame whose text, texture name or style name is
		/// <paramref name="label"/>. Returns false when none is.</summary>
		public static bool Click(string label)
		{
			GuiRecord r = Find(label);
			if (r == null) return false;
			Click(r.Rect.center.x, r.Rect.center.y);
			return true;
		}

		/// <summary>The last-drawn record of the last frame whose text, texture name or style name is label.</summary>
		public static GuiRecord Find(string label)
		{
			for (int i = s_LastRecords.Count - 1; i >= 0; i--)
			{
				GuiRecord r = s_LastRecords[i];
				if (r.Text == label || r.Texture == label || r.Style == label) return r;
			}
			return null;
		}

		/// <summary>Queues typed text for the focused GUI text field (the last clicked one).</summary>
		public static void Type(string text) { s_Input.Enqueue(new InputItem { Kind = InputKind.Text, Text = text ?? "" }); }

		/// <summary>Queues a key press (down this frame, up the next).</summary>
		public static void Key(KeyCode key)
		{
			s_Input.Enqueue(new InputItem { Kind = InputKind.KeyDown, Key = key });
			s_Input.Enqueue(new InputItem { Kind = InputKind.KeyUp, Key = key });
		}
		/// <summary>Queues a key press by KeyCode name ("Escape", "Return", "A"...). False when the name is no key.</summary>
		public static bool Key(string name)
		{
			KeyCode k = Input.KeyFromName(name);
			if (k == KeyCode.None) return false;
			Key(k);
			return true;
		}

		/// <summary>The lines logged (Debug.Log*) since the last call, oldest first.</summary>
		public static List<string> TakeLog()
		{
			lock (Debug.Lines)
			{
				List<string> l = new List<string>(Debug.Lines);
				Debug.Lines.Clear();
				return l;
			}
		}

		/// <summary>Sends OnApplicationPause(paused) and OnApplicationFocus(!paused) to every behaviour.</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray()) { Call(b, "OnApplicationPause", paused); Call(b, "OnApplicationFocus", !paused); }
		}

		/// <summary>Ends the game as the player does on quitting (a frame does it by itself after Application.Quit):
		/// OnApplicationQuit to every behaviour, the player prefs saved, every object destroyed. QuitRequested stays set.</summary>
		public static void Shutdown()
		{
			Application.s_QuitRequested = true;
			foreach (MonoBehaviour b in s_Behaviours.ToArray()) Call(b, "OnApplicationQuit");
			PlayerPrefs.Save();
			DestroyAll();
		}
		static void DestroyAll()
		{
			foreach (GameObject go in s_Objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			foreach (GameObject go in s_Objects.ToArray()) DestroyNow(go);
		}

		/// <summary>Destroys every object without quit messages and resets time, input, GUI state and the quit flag.</summary>
		public static void Clear()
		{
			DestroyAll();
			s_Objects.Clear(); s_Behaviours.Clear(); s_GuiDepth.Clear(); s_GuiWindows.Clear(); s_Destroying.Clear(); s_Awoken.Clear(); s_Started.Clear(); s_Enabled.Clear();
			s_Coroutines.Clear(); s_PendingDestroy.Clear(); s_Invokes.Clear(); s_Input.Clear(); s_LastRecords = new List<GuiRecord>();
			Time.s_Time = 0f; Time.s_FrameCount = 0; Time.s_DeltaTime = 0f; s_RealStart = -1f;
			GUI.skin = null; GUI.s_Records.Clear(); TouchScreenKeyboard.Close(true); GUIUtility.hotControl = GUIUtility.keyboardControl = 0;
			Application.s_QuitRequested = false;
			ClearInput();
			Input.s_Mouse = Vector2.zero;
			PlayerPrefs.Reset();
		}

		// ---- objects and messages (used by the other stand-in types) ----

		internal static IEnumerable<GameObject> AllObjects() { return s_Objects.ToArray(); }
		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				if (!b.m_Destroyed && b.m_Enabled && b.gameObject != null && b.gameObject.activeInHierarchy) yield return b;
		}
		internal static void Register(GameObject go) { s_Objects.Add(go); }

		internal static Type FindType(string name)
		{
			Type t;
			if (s_Types.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				try { t = a.GetTypes().FirstOrDefault(x => x.Name == name || x.FullName == name); }
				catch (ReflectionTypeLoadException) { continue; }
				if (t != null) break;
			}
			return s_Types[name] = t;
		}

		internal static void ComponentAdded(Component c)
		{
			foreach (RequireComponent rc in c.GetType().GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (t != null && c.gameObject.GetComponent(t) == null) c.gameObject.AddComponent(t);
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			s_Behaviours.Add(b);
			if (c.gameObject.activeInHierarchy) Wake(b);
		}
		static void Wake(MonoBehaviour b)
		{
			if (!s_Awoken.Contains(b)) { s_Awoken.Add(b); Call(b, "Awake"); }
			if (b.m_Enabled && !b.m_Destroyed && b.gameObject.activeInHierarchy && s_Enabled.Add(b)) Call(b, "OnEnable");
		}
		static void Sleep(MonoBehaviour b)
		{
			if (s_Enabled.Remove(b)) Call(b, "OnDisable");
		}
		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour m = b as MonoBehaviour;
			if (m == null || m.m_Destroyed || m.gameObject == null || !m.gameObject.activeInHierarchy) return;
			if (b.m_Enabled) Wake(m); else Sleep(m);
		}
		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now == wasActive) return;
			foreach (GameObject g in Tree(go))
				foreach (Component c in g.m_Components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b.m_Destroyed) continue;
					if (now && g.activeInHierarchy) Wake(b);
					else if (!now) { Sleep(b); StopCoroutines(b, null, null); }
				}
		}
		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform)
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		internal static void Renew(Object o)
		{
			o.NewId();
			o.m_Destroyed = false;
		}

		static MethodInfo Method(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo m;
			if (s_Methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethodDefinition);
			return s_Methods[key] = m;
		}

		// Calls a message by name with no argument (or one, when given); a coroutine answer is started. Exceptions are logged.
		internal static void Call(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = Method(b.GetType(), name, args.Length);
			if (m == null && args.Length == 1) { m = Method(b.GetType(), name, 0); args = new object[0]; }
			if (m == null) return;
			object result;
			try { result = Invoke(b, m, args); }
			catch (ExitGUIException) { return; }
			if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result, null);
		}
		static object Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e)
			{
				if (e.InnerException is ExitGUIException) throw e.InnerException;
				Debug.LogException(e.InnerException ?? e);
			}
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}

		internal static bool CallMessage(Component c, string name, object value)
		{
			MonoBehaviour b = (MonoBehaviour)c;
			MethodInfo m = value != null ? Method(b.GetType(), name, 1) : null;
			object[] args = new[] { value };
			if (m == null) m = Method(b.GetType(), name, 0);
			if (m == null) { m = Method(b.GetType(), name, 1); if (m == null) return false; }
			if (m.GetParameters().Length == 0) args = new object[0];
			object result = Invoke(b, m, args);
			if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result, null);
			return true;
		}

		internal static object InvokeByName(MonoBehaviour b, string name, object value, bool wantResult)
		{
			MethodInfo m = value != null ? Method(b.GetType(), name, 1) : Method(b.GetType(), name, 0);
			if (m == null) m = Method(b.GetType(), name, value != null ? 0 : 1);
			if (m == null) return null;
			return Invoke(b, m, m.GetParameters().Length == 0 ? new object[0] : new[] { value });
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			Coroutine c = new Coroutine { m_Owner = owner, m_Name = name, m_Root = routine };
			c.m_Stack.Push(routine);
			s_Coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name, IEnumerator routine)
		{
			foreach (Coroutine c in s_Coroutines)
				if (c.m_Owner == (object)owner && (name == null || c.m_Name == name) && (routine == null || c.m_Root == routine))
					c.m_Stopped = true;
		}

		// Runs the coroutine until it yields something to wait for, or ends.
		static void Advance(Coroutine c)
		{
			c.m_Wait = null;
			while (!c.m_Stopped && c.m_Stack.Count > 0)
			{
				IEnumerator top = c.m_Stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					if (!(e is ExitGUIException)) Debug.LogException(e);
					c.m_Stopped = true;
					break;
				}
				if (!more) { c.m_Stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { c.m_Stack.Push((IEnumerator)y); continue; }
				if (y is Coroutine && ((Coroutine)y).m_Done) continue;
				c.m_Wait = y ?? c;
				if (y is WaitForSeconds) c.m_WaitUntil = Time.time + ((WaitForSeconds)y).m_Seconds;
				c.m_ResumeFrame = Time.frameCount + 1;
				return;
			}
			c.m_Done = true;
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			object w = c.m_Wait;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || Time.frameCount < c.m_ResumeFrame) return false;
			if (w is WaitForSeconds) return Time.time >= c.m_WaitUntil;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is Coroutine && w != c) return ((Coroutine)w).m_Done || ((Coroutine)w).m_Stopped;
			return Time.frameCount >= c.m_ResumeFrame;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Owner != null && c.m_Owner.m_Destroyed) c.m_Stopped = true;
				if (c.m_Done || c.m_Stopped) continue;
				if (Ready(c, endOfFrame)) Advance(c);
			}
			s_Coroutines.RemoveAll(c => c.m_Done || c.m_Stopped);
		}

		// ---- invokes ----

		internal static void AddInvoke(MonoBehaviour b, string name, float time) { s_Invokes.Add(new Invocation { Owner = b, Method = name, Due = Time.time + time }); }
		internal static void CancelInvoke(MonoBehaviour b, string name) { s_Invokes.RemoveAll(i => i.Owner == (object)b && (name == null || i.Method == name)); }
		internal static bool IsInvoking(MonoBehaviour b, string name) { return s_Invokes.Any(i => i.Owner == (object)b && (name == null || i.Method == name)); }
		static void RunInvokes()
		{
			foreach (Invocation i in s_Invokes.ToArray())
			{
				if (i.Owner.m_Destroyed) { s_Invokes.Remove(i); continue; }
				if (Time.time < i.Due || !s_Invokes.Contains(i)) continue;
				s_Invokes.Remove(i);
				Call(i.Owner, i.Method);
			}
		}

		// ---- destroy ----

		internal static void ScheduleDestroy(Object o, float t) { s_PendingDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }
		static void RunDestroys(bool all)
		{
			foreach (KeyValuePair<Object, float> kv in s_PendingDestroy.ToArray())
				if (all || Time.time >= kv.Value)
				{
					s_PendingDestroy.Remove(kv);
					if (!kv.Key.m_Destroyed) DestroyNow(kv.Key);
				}
		}

		internal static void DestroyNow(Object o)
		{
			GameObject go = o as GameObject;
			if (go != null)
			{
				if (!s_Destroying.Add(go)) return;
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				foreach (Component c in go.m_Components.ToArray()) if (!(c is Transform)) DestroyComponent(c);
				go.transform.parent = null;
				go.m_Destroyed = true;
				go.transform.m_Destroyed = true;
				s_Objects.Remove(go);
				s_Destroying.Remove(go);
				return;
			}
			Component comp = o as Component;
			if (comp is Transform) { if (comp.gameObject != null) DestroyNow(comp.gameObject); return; }
			if (comp != null) { DestroyComponent(comp); return; }
			o.m_Destroyed = true;
		}
		static void DestroyComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				Sleep(b);
				if (s_Awoken.Remove(b)) Call(b, "OnDestroy");
				StopCoroutines(b, null, null);
				CancelInvoke(b, null);
				s_Behaviours.Remove(b);
				s_Started.Remove(b); s_GuiDepth.Remove(b); s_GuiWindows.Remove(b);
			}
			c.m_Destroyed = true;
			if (c.gameObject != null) c.gameObject.m_Components.Remove(c);
		}

		// ---- input and GUI ----

		static void ApplyInput(InputItem i)
		{
			if (i == null) return;
			switch (i.Kind)
			{
				case InputKind.MouseDown:
					Input.s_Mouse = i.Position; Input.s_Down = true; Input.s_Held = true; GUI.s_PressScreen = i.Position;
					TouchScreenKeyboard.Close(false);
					Input.s_Touches = new[] { new Touch { m_Position = Input.mousePosition, m_Phase = TouchPhase.Began, m_TapCount = 1 } };
					break;
				case InputKind.MouseDrag:
					s_DragDelta = i.Position - Input.s_Mouse;
					Input.s_Mouse = i.Position;
					Input.s_Touches = new[] { new Touch { m_Position = Input.mousePosition, m_Phase = TouchPhase.Moved } };
					break;
				case InputKind.MouseUp:
					Input.s_Mouse = i.Position; Input.s_Up = true; Input.s_Held = false;
					Input.s_Touches = new[] { new Touch { m_Position = Input.mousePosition, m_Phase = TouchPhase.Ended, m_TapCount = 1 } };
					break;
				case InputKind.KeyDown:
					Input.s_KeysDown.Add(i.Key); Input.s_KeysHeld.Add(i.Key);
					if (i.Key == KeyCode.Return || i.Key == KeyCode.Escape) TouchScreenKeyboard.Close(i.Key == KeyCode.Escape);
					else if (i.Key == KeyCode.Backspace && TouchScreenKeyboard.visible && TouchScreenKeyboard.s_Open.text.Length > 0)
						TouchScreenKeyboard.s_Open.text = TouchScreenKeyboard.s_Open.text.Substring(0, TouchScreenKeyboard.s_Open.text.Length - 1);
					break;
				case InputKind.KeyUp: Input.s_KeysUp.Add(i.Key); Input.s_KeysHeld.Remove(i.Key); break;
				case InputKind.Text: Input.s_InputString = i.Text; break;
			}
		}
		static void ClearInput()
		{
			Input.s_Down = Input.s_Up = false;
			Input.s_KeysDown.Clear(); Input.s_KeysUp.Clear();
			Input.s_InputString = "";
			Input.s_Touches = new Touch[0];
			GUI.s_Typed = null;
		}

		static Event NewEvent(EventType t)
		{
			Event e = new Event(t);
			e.m_ScreenMouse = Input.s_Mouse;
			return e;
		}

		static void RunGui(InputItem input)
		{
			GUI.tooltip = "";
			if (input != null)
			{
				Event e = null;
				switch (input.Kind)
				{
					case InputKind.MouseDown: e = NewEvent(EventType.MouseDown); e.clickCount = 1; break;
					case InputKind.MouseUp: e = NewEvent(EventType.MouseUp); e.clickCount = 1; break;
					case InputKind.MouseDrag: e = NewEvent(EventType.MouseDrag); e.delta = s_DragDelta; break;
					case InputKind.KeyDown: e = NewEvent(EventType.KeyDown); e.keyCode = input.Key; e.character = KeyChar(input.Key); break;
					case InputKind.KeyUp: e = NewEvent(EventType.KeyUp); e.keyCode = input.Key; break;
					case InputKind.Text:
						e = NewEvent(EventType.KeyDown);
						e.character = input.Text.Length > 0 ? input.Text[0] : (char)0;
						// An open on-screen keyboard takes the text; else the focused GUI field does.
						if (!TouchScreenKeyboard.Take(input.Text)) GUI.s_Typed = input.Text;
						break;
				}
				GuiPass(NewEvent(EventType.Layout));
				GuiPass(e);
				if (input.Kind == InputKind.MouseUp) GUIUtility.hotControl = 0;
			}
			GuiPass(NewEvent(EventType.Layout));
			GUI.s_Records.Clear();
			GuiPass(NewEvent(EventType.Repaint));
			s_LastRecords = new List<GuiRecord>(GUI.s_Records);
			Event.current = null;
		}
		static char KeyChar(KeyCode k)
		{
			int v = (int)k;
			return v >= 32 && v < 127 ? (char)v : k == KeyCode.Return ? '\n' : (char)0;
		}

		static void GuiPass(Event e)
		{
			GUI.BeginPass(e);
			// A script's GUI.depth (as it left it) orders the scripts: the deepest is drawn first, under the others.
			List<MonoBehaviour> scripts = Live().Where(b => s_Started.Contains(b) && Method(b.GetType(), "OnGUI", 0) != null).ToList();
			int d;
			scripts = scripts.OrderByDescending(b => s_GuiDepth.TryGetValue(b, out d) ? d : 0).ToList();
			foreach (MonoBehaviour b in scripts)
			{
				// (as Unity, no OnGUI for a script destroyed, disabled or deactivated by one drawn before it in this pass)
				if (b.m_Destroyed || !b.m_Enabled || !b.gameObject.activeInHierarchy) continue;
				GUI.BeginBehaviour();
				GUI.depth = s_GuiDepth.TryGetValue(b, out d) ? d : 0;
				List<GUI.WindowCall> windows;
				s_GuiWindows.TryGetValue(b, out windows);
				try
				{
					GUI.BeginWindows(windows);
					Invoke(b, Method(b.GetType(), "OnGUI", 0), new object[0]);
					GUI.BeginBehaviour();
					s_GuiWindows[b] = GUI.EndWindows(windows);
				}
				catch (ExitGUIException) { }
				catch (Exception ex) { Debug.LogException(ex); }
				s_GuiDepth[b] = GUI.depth;
				if (e.type == EventType.Used) Event.current = e;
			}
		}
	}
}
