// Stand-in for the Unity engine: application, screen, time, device, input, player prefs, logging and the Android bridge.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5, WindowsEditor = 7,
		IPhonePlayer = 8, XBOX360 = 10, PS3 = 9, Android = 11, NaCl = 12, LinuxPlayer = 13, FlashPlayer = 15
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French,
		German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese,
		Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown, Hungarian = 18
	}

	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		static string s_DataPath, s_Persistent, s_TempCache;
		internal static bool s_QuitRequested;


		// src/Assets of the repository: set by the host or tests, else found by walking up from the current folder.
		public static string dataPath
		{
			get { return s_DataPath ?? (s_DataPath = RepositoryAssets()); }
			// The real Unity dataPath is read-only. This setter also clears the Resources cache so
			// that later loads come from the new folder.
			set { s_DataPath = value; Resources.ClearCache(); }
		}
		internal static string RepositoryAssets()
		{
			for (DirectoryInfo d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
			{
				if (Directory.Exists(Path.Combine(d.FullName, "src", "Assets"))) return Path.Combine(d.FullName, "src", "Assets");
				if (d.Name == "src" && Directory.Exists(Path.Combine(d.FullName, "Assets"))) return Path.Combine(d.FullName, "Assets");
			}
			return Path.Combine(Directory.GetCurrentDirectory(), "Assets");
		}
		/// <summary>
		/// Each process gets a new random folder under the system temp path. Unity instead gives a
		/// fixed folder for each app that keeps data between runs.
		/// </summary>
		public static string persistentDataPath { get { return s_Persistent ?? (s_Persistent = FreshFolder("persistent")); } set { s_Persistent = value; } }
		public static string temporaryCachePath { get { return s_TempCache ?? (s_TempCache = FreshFolder("cache")); } set { s_TempCache = value; } }
		static string FreshFolder(string kind)
		{
			string p = Path.Combine(Path.GetTempPath(), "angryheroes-" + kind + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(p);
			return p;
		}

		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		/// <summary>
		/// This is always true. In Unity it is false in the editor outside play mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static bool runInBackground;
		public static int targetFrameRate = -1;
		/// <summary>
		/// This is a fixed string. Unity returns the version set in the player settings.
		/// </summary>
		public static string version { get { return "1.0"; } }

		internal static readonly List<string> s_OpenedUrls = new List<string>();
		/// <summary>
		/// No browser is opened. The URL is only stored in s_OpenedUrls and logged.
		/// </summary>
		public static void OpenURL(string url) { s_OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
		/// <summary>
		/// Unity closes the player here. This stub only sets a flag, and PlayerLoop.Frame reads
		/// that flag to call Shutdown at the end of the frame.
		/// </summary>
		public static void Quit() { s_QuitRequested = true; }
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static float dpi = 160f;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
		public static int sleepTimeout = -2;
		public static bool fullScreen;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
		/// <summary>
		/// The refresh rate is ignored.
		/// </summary>
		public static void SetResolution(int w, int h, bool full, int preferredRefreshRate) { SetResolution(w, h, full); }
	}

	public static class Time
	{
		internal static float s_Time, s_DeltaTime, s_Start = -1f;
		internal static int s_FrameCount;
		static readonly System.Diagnostics.Stopwatch s_Clock = System.Diagnostics.Stopwatch.StartNew();
		public static float time { get { return s_Time; } }
		public static float deltaTime { get { return s_DeltaTime; } }
		public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }
		public static int frameCount { get { return s_FrameCount; } }
		public static float timeScale = 1f;
	}

	public static class SystemInfo
	{
		/// <summary>
		/// This is a new GUID on each run. Unity's identifier stays the same on a device.
		/// </summary>
		public static string deviceUniqueIdentifier = Guid.NewGuid().ToString("N");
		public static string deviceModel = "PC";
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		/// <summary>
		/// Unity reports the real processor name. The graphics values below are fixed as well, and
		/// the graphics features are reported as unsupported.
		/// </summary>
		public static string processorType { get { return "x86_64"; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
		public static int graphicsMemorySize { get { return 512; } }
		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static string graphicsDeviceVendor { get { return "None"; } }
		public static int graphicsDeviceID { get { return 0; } }
		public static int graphicsDeviceVendorID { get { return 0; } }
		public static string graphicsDeviceVersion { get { return "NULL 1.0 [1.0]"; } }
		public static int graphicsShaderLevel { get { return 30; } }
		public static int graphicsPixelFillrate { get { return -1; } }
		public static bool supportsShadows { get { return false; } }
		public static bool supportsRenderTextures { get { return false; } }
		public static bool supportsImageEffects { get { return false; } }
		public static bool supportsVertexPrograms { get { return true; } }
	}

	// Kept in a file: Application.persistentDataPath/PlayerPrefs.txt unless the host sets PlayerPrefs.FilePath.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;
		static string s_File;
		public static string FilePath
		{
			get { return s_File ?? (s_File = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")); }
			set { s_File = value; s_Values = null; }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
					{
						string[] p = line.Split(new[] { '\t' }, 3);
						if (p.Length < 3) continue;
						string key = Unescape(p[1]), v = Unescape(p[2]);
						if (p[0] == "i") s_Values[key] = int.Parse(v, CultureInfo.InvariantCulture);
						else if (p[0] == "f") s_Values[key] = float.Parse(v, CultureInfo.InvariantCulture);
						else s_Values[key] = v;
					}
				return s_Values;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void Save()
		{
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Values)
			{
				string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				b.Append(t).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllText(FilePath, b.ToString(), Encoding.UTF8);
		}
		internal static void Reset() { s_Values = null; }
	}


	public static class Debug
	{
		static readonly List<string> s_Lines = new List<string>();

		// Every line logged, in order; the host drains them with PlayerLoop.TakeLog().
		internal static List<string> Lines { get { return s_Lines; } }
		static void Write(LogType type, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			lock (s_Lines) s_Lines.Add((type == LogType.Log ? "" : type + ": ") + text);
		}
		public static void Log(object message) { Write(LogType.Log, message); }
		/// <summary>
		/// The context object is ignored, and messages go to the Lines list, not to a console.
		/// </summary>
		public static void Log(object message, Object context) { Write(LogType.Log, message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message); }
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
		public static void LogError(object message) { Write(LogType.Error, message); }
		public static void LogError(object message, Object context) { Write(LogType.Error, message); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
		public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception); }
		/// <summary>
		/// Both DrawLine overloads do nothing. Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		/// <summary>
		/// This does nothing. In Unity it pauses the editor.
		/// </summary>
		public static void Break() { }
	}

	public static class StackTraceUtility
	{
		public static string ExtractStackTrace() { return Environment.StackTrace; }
		public static string ExtractStringFromException(object exception) { return exception == null ? "" : exception.ToString(); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		internal Vector2 m_Position;
		internal TouchPhase m_Phase;
		internal int m_TapCount;
		/// <summary>
		/// This is always 0, because only one finger is simulated. Unity gives each finger its own
		/// id.
		/// </summary>
		public int fingerId { get { return 0; } }
		public Vector2 position { get { return m_Position; } }
		public int tapCount { get { return m_TapCount; } }
		public TouchPhase phase { get { return m_Phase; } }
	}


	// The injected input of the current frame (see PlayerLoop): one mouse button / one finger, and keys.
	public static class Input
	{
		internal static Vector2 s_Mouse;                 // screen pixels, y down (GUI space)
		internal static bool s_Down, s_Up, s_Held;
		internal static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>(), s_KeysUp = new HashSet<KeyCode>(), s_KeysHeld = new HashSet<KeyCode>();
		internal static string s_InputString = "";
		internal static Touch[] s_Touches = new Touch[0];

		public static Vector3 mousePosition { get { return new Vector3(s_Mouse.x, Screen.height - s_Mouse.y, 0f); } }
		/// <summary>
		/// Only button 0 can ever report true. Unity also tracks the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && (s_Held || s_Down); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_Up; }
		public static bool GetKey(KeyCode key) { return s_KeysHeld.Contains(key) || s_KeysDown.Contains(key) || (key == KeyCode.Mouse0 && GetMouseButton(0)); }
		public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key) || (key == KeyCode.Mouse0 && s_Down); }
		public static bool GetKeyUp(KeyCode key) { return s_KeysUp.Contains(key) || (key == KeyCode.Mouse0 && s_Up); }
		/// <summary>
		/// An unknown name maps to KeyCode.None and gives false. Unity throws an ArgumentException
		/// for a key name it does not know.
		/// </summary>
		public static bool GetKey(string name) { return GetKey(KeyFromName(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(KeyFromName(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(KeyFromName(name)); }
		public static string inputString { get { return s_InputString; } }
		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }
		public static bool multiTouchEnabled = true;
		public static DeviceOrientation deviceOrientation = DeviceOrientation.LandscapeLeft;

		internal static KeyCode KeyFromName(string name)
		{
			if (string.IsNullOrEmpty(name)) return KeyCode.None;
			switch (name.ToLowerInvariant())
			{
				case "escape": return KeyCode.Escape;
				case "return": case "enter": return KeyCode.Return;
				case "space": return KeyCode.Space;
				case "backspace": return KeyCode.Backspace;
				case "tab": return KeyCode.Tab;
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "menu": return KeyCode.Menu;
			}
			KeyCode k;
			if (name.Length == 1 && char.IsLetter(name[0])) return (KeyCode)char.ToLowerInvariant(name[0]);
			if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
			return Enum.TryParse(name, true, out k) ? k : KeyCode.None;
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Delete = 127, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadPeriod = 266, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Exclaim = 33, DoubleQuote, Hash, Dollar, Ampersand = 38, Quote, LeftParen, RightParen, Asterisk, Plus, Comma, Minus, Period, Slash,
		Colon = 58, Semicolon, Less, Equals, Greater, Question, At,
		LeftBracket = 91, Backslash, RightBracket, Caret, Underscore, BackQuote,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Numlock = 300, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		RightCommand = 309, RightApple = 309, LeftCommand = 310, LeftApple = 310, LeftWindows, RightWindows, AltGr, Help = 315, Print, SysReq, Break, Menu,
		Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
	}

	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	// The on-screen keyboard: the last one opened takes the next text typed (PlayerLoop.Type) and is then done; a new
	// press elsewhere or Return closes it as it is, Escape cancels it.
	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard s_Open;
		public string text;
		public bool active;
		bool m_Canceled;
		public bool done { get { return !active; } }
		public bool wasCanceled { get { return m_Canceled; } }
		public static bool visible { get { return s_Open != null && s_Open.active; } }
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
		/// <summary>
		/// This is always an empty rect. Unity gives the screen area the keyboard covers.
		/// </summary>
		public static Rect area { get { return new Rect(); } }
		TouchScreenKeyboard(string text) { this.text = text ?? ""; active = true; s_Open = this; }
		internal static bool Take(string typed)
		{
			if (!visible) return false;
			s_Open.text += typed;
			Close(false);
			return true;
		}
		internal static void Close(bool canceled)
		{
			if (s_Open == null) return;
			s_Open.m_Canceled = canceled;
			s_Open.active = false;
			s_Open = null;
		}
		public static TouchScreenKeyboard Open(string text) { return new TouchScreenKeyboard(text); }
		/// <summary>
		/// The keyboard type and every later option are ignored in all Open overloads.
		/// </summary>
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) { return new TouchScreenKeyboard(text); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection) { return new TouchScreenKeyboard(text); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline) { return new TouchScreenKeyboard(text); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure) { return new TouchScreenKeyboard(text); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder) { return new TouchScreenKeyboard(text); }
	}


	public static class Graphics
	{
		// Drawn in OnGUI's pixels (y down): through the current group, scroll view or window and GUI.matrix, as the GUI
		// draws; recorded like GUI draws.
		static void Rec(Rect screenRect, Texture texture)
		{
			if (texture != null) GUI.Record("DrawTexture", screenRect, null, texture, null);
		}
		public static void DrawTexture(Rect screenRect, Texture texture) { Rec(screenRect, texture); }
		/// <summary>
		/// Every DrawTexture overload records only the rect and texture. Material, borders, source
		/// rect and color are dropped.
		/// </summary>
		public static void DrawTexture(Rect screenRect, Texture texture, Material mat) { Rec(screenRect, texture); }
		public static void DrawTexture(Rect screenRect, Texture texture, int leftBorder, int rightBorder, int topBorder, int bottomBorder) { Rec(screenRect, texture); }
		public static void DrawTexture(Rect screenRect, Texture texture, int leftBorder, int rightBorder, int topBorder, int bottomBorder, Material mat) { Rec(screenRect, texture); }
		public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder) { Rec(screenRect, texture); }
		public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder, Material mat) { Rec(screenRect, texture); }
		public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder, Color color) { Rec(screenRect, texture); }
		public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder, Color color, Material mat) { Rec(screenRect, texture); }
		/// <summary>
		/// Both DrawMesh overloads draw nothing.
		/// </summary>
		public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation, Material material, int layer) { }
		public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer) { }
	}


	// There is no Java VM here: the device's Java side (the game's Android plug-ins: notifications, billing) is a
	// log of the calls the game makes (Calls, each also logged as "Android: class.method(args)") and answers a test
	// may set (Answer); every other call answers the type's default.
	public class AndroidJavaObject : IDisposable
	{
		public static readonly List<string> Calls = new List<string>();
		static readonly Dictionary<string, object> s_Answers = new Dictionary<string, object>();
		public readonly string m_ClassName;
		public AndroidJavaObject(string className, params object[] args) { m_ClassName = className; }
		/// <summary>What className.methodName answers from now on (null: the default again).</summary>
		public static void Answer(string className, string methodName, object value)
		{
			lock (s_Answers) { if (value == null) s_Answers.Remove(className + "." + methodName); else s_Answers[className + "." + methodName] = value; }
		}
		/// <summary>Forgets the calls and the answers set.</summary>
		public static void Reset() { lock (Calls) Calls.Clear(); lock (s_Answers) s_Answers.Clear(); }
		public void Call(string methodName, params object[] args) { Note(methodName, args); }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { Note(methodName, args); return Plain<ReturnType>(methodName); }
		public void CallStatic(string methodName, params object[] args) { Note(methodName, args); }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { Note(methodName, args); return Plain<ReturnType>(methodName); }
		public FieldType Get<FieldType>(string fieldName) { return Plain<FieldType>(fieldName); }
		/// <summary>
		/// Set and SetStatic drop the value and are not logged, so a later Get or GetStatic of that
		/// field still gives the Answer or the default.
		/// </summary>
		public void Set<FieldType>(string fieldName, FieldType val) { }
		public FieldType GetStatic<FieldType>(string fieldName) { return Plain<FieldType>(fieldName); }
		void Note(string methodName, object[] args)
		{
			string call = m_ClassName + "." + methodName + "(" + string.Join(", ", Array.ConvertAll(args ?? new object[0], a => Convert.ToString(a, CultureInfo.InvariantCulture))) + ")";
			lock (Calls) Calls.Add(call);
			Debug.Log("Android: " + call);
		}
		// The answer set for the call, else a plain default (an empty string for a string); a Java object asked for is a
		// plain object of its own (not null).
		T Plain<T>(string name)
		{
			object v;
			lock (s_Answers) if (s_Answers.TryGetValue(m_ClassName + "." + name, out v)) return (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture);
			if (typeof(T) == typeof(string)) return (T)(object)string.Empty;
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T);
		}
		public void SetStatic<FieldType>(string fieldName, FieldType val) { }
		/// <summary>
		/// There is no Java object, so this returns IntPtr.Zero.
		/// </summary>
		public IntPtr GetRawObject() { return IntPtr.Zero; }
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
#pragma warning disable CS8981 // the JNI value union keeps Unity's lower-case name
	public struct jvalue
	{
		public bool z; public byte b; public char c; public short s; public int i; public long j; public float f; public double d; public IntPtr l;
	}
#pragma warning restore CS8981
	public static class AndroidJNI
	{
		/// <summary>
		/// Both JNI lookups return IntPtr.Zero and do no lookup.
		/// </summary>
		public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) { return IntPtr.Zero; }
		public static IntPtr GetStaticObjectField(IntPtr clazz, IntPtr fieldID) { return IntPtr.Zero; }
	}
	public static class AndroidJNIHelper
	{
		public static ArrayType ConvertFromJNIArray<ArrayType>(IntPtr array)
		{
			// Nothing is read from the handle: an array type gives an empty array, any other type
			// its default.
			Type t = typeof(ArrayType);
			return t.IsArray ? (ArrayType)(object)Array.CreateInstance(t.GetElementType(), 0) : default(ArrayType);
		}
	}
}
