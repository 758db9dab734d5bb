// Stand-in for the Unity engine: assets (textures, text, fonts, materials, meshes, audio), the components that
// hold them, cameras, physics raycasts against mesh colliders, and Resources read from Application.dataPath/Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34 }
	public enum TextureWrapMode { Repeat, Clamp }

	public class Texture : Object
	{
		internal int m_Width, m_Height;
		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
		public TextureWrapMode wrapMode;
	}

	public sealed class Texture2D : Texture
	{
		Color32[] m_Pixels;
		byte[] m_Encoded;
		public TextureFormat format = TextureFormat.RGBA32;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { m_Width = width; m_Height = height; this.format = format; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height, format, mipmap) { }

		// Pixels are decoded from the image file on first use; row 0 is the bottom row, as in Unity.
		Color32[] Pixels
		{
			get
			{
				if (m_Pixels == null)
				{
					m_Pixels = m_Encoded != null ? ImageFile.DecodePng(m_Encoded, out m_Width, out m_Height) : null;
					if (m_Pixels == null || m_Pixels.Length != m_Width * m_Height)
						m_Pixels = new Color32[Math.Max(0, m_Width * m_Height)];
					m_Encoded = null;
				}
				return m_Pixels;
			}
		}
		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (!ImageFile.ReadSize(data, out w, out h)) return false;
			m_Width = w; m_Height = h; m_Encoded = data; m_Pixels = null;
			return true;
		}
		public Color GetPixel(int x, int y)
		{
			if (m_Width <= 0 || m_Height <= 0) return Color.clear;
			// Out-of-range coordinates are always clamped to the edge here, whatever wrapMode
			// holds, unlike Unity, which clamps or repeats them according to the texture's wrap
			// mode.
			x = Mathf.Clamp(x, 0, m_Width - 1); y = Mathf.Clamp(y, 0, m_Height - 1);
			return Pixels[y * m_Width + x];
		}
		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < m_Width && y < m_Height) Pixels[y * m_Width + x] = color; }
		public Color[] GetPixels() { return Array.ConvertAll(Pixels, c => (Color)c); }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] r = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) r[j * blockWidth + i] = GetPixel(x + i, y + j);
			return r;
		}
		public void SetPixels(Color[] colors) { Color32[] p = Pixels; for (int i = 0; i < p.Length && i < colors.Length; i++) p[i] = colors[i]; }
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
		}
		/// <summary>
		/// Does nothing in this stub, where pixel writes are already the stored data; in Unity,
		/// Apply uploads the changed pixels to the graphics card, and until then rendering still
		/// shows the old pixels.
		/// </summary>
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		public bool Resize(int width, int height) { m_Width = width; m_Height = height; m_Pixels = new Color32[width * height]; m_Encoded = null; return true; }
		public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) { this.format = format; return Resize(width, height); }
		/// <summary>
		/// Leaves the pixels untouched in this stub, unlike Unity, which copies the given rectangle
		/// of the active render target into the texture at destX, destY.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
	}

	public class TextAsset : Object
	{
		internal byte[] m_Bytes = new byte[0];
		public TextAsset() { }
		public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
		public byte[] bytes { get { return m_Bytes; } }
		public string text
		{
			get
			{
				using (StreamReader r = new StreamReader(new MemoryStream(m_Bytes), Encoding.UTF8, true))
					return r.ReadToEnd();
			}
		}
		public override string ToString() { return text; }
	}

	public sealed class Font : Object
	{
		public Material material;
		public int fontSize;
		/// <summary>
		/// Derived from fontSize, with 14 when it is unset, so 14 gives a line height of 17; in
		/// Unity the line height comes from the font's own data.
		/// </summary>
		public int lineHeight { get { return Mathf.RoundToInt((fontSize > 0 ? fontSize : 14) * 1.2f); } }
		public Font() { }
		public Font(string name) { this.name = name; }
		/// <summary>
		/// Does nothing here, unlike Unity, which renders the requested glyphs into the font
		/// texture so that they can be drawn.
		/// </summary>
		public void RequestCharactersInTexture(string characters) { }
		public void RequestCharactersInTexture(string characters, int size) { }
		public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
	}

	public sealed class Shader : Object
	{
		public int renderQueue = 2000;
		/// <summary>
		/// Returns a new shader for any name, unlike Unity, which returns null when no shader of
		/// that name exists.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
		public Shader shader;
		public int renderQueue = -1;
		public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
		public Material(Material source) { shader = source.shader; name = source.name; m_Props = new Dictionary<string, object>(source.m_Props); }
		/// <summary>
		/// The source text only becomes the shader's name here, unlike Unity, where this
		/// constructor compiles the text as shader source.
		/// </summary>
		public Material(string contents) { shader = new Shader { name = contents }; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		T Get<T>(string key, T def) { object v; return m_Props.TryGetValue(key, out v) && v is T ? (T)v : def; }
		public void SetColor(string propertyName, Color color) { m_Props[propertyName] = color; }
		public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
		public void SetFloat(string propertyName, float value) { m_Props[propertyName] = value; }
		public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
		public void SetInt(string propertyName, int value) { m_Props[propertyName] = (float)value; }
		public int GetInt(string propertyName) { return (int)Get(propertyName, 0f); }
		public void SetVector(string propertyName, Vector4 vector) { m_Props[propertyName] = vector; }
		public void SetTexture(string propertyName, Texture texture) { m_Props[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
		public void SetTextureOffset(string propertyName, Vector2 offset) { m_Props[propertyName + "_ST_offset"] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + "_ST_offset", Vector2.zero); }
		public void SetTextureScale(string propertyName, Vector2 scale) { m_Props[propertyName + "_ST_scale"] = scale; }
		public Vector2 GetTextureScale(string propertyName) { return Get(propertyName + "_ST_scale", Vector2.one); }
	}

	public sealed class Mesh : Object
	{
		List<int[]> m_Triangles = new List<int[]> { new int[0] };
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public Vector4[] tangents = new Vector4[0];
		public Bounds bounds;
		public int subMeshCount
		{
			get { return m_Triangles.Count; }
			set { while (m_Triangles.Count < value) m_Triangles.Add(new int[0]); while (m_Triangles.Count > Math.Max(1, value)) m_Triangles.RemoveAt(m_Triangles.Count - 1); }
		}
		public int[] triangles
		{
			get { List<int> all = new List<int>(); foreach (int[] t in m_Triangles) all.AddRange(t); return all.ToArray(); }
			set { m_Triangles = new List<int[]> { value ?? new int[0] }; }
		}
		public int[] GetTriangles(int submesh) { return (int[])m_Triangles[submesh].Clone(); }
		public void SetTriangles(int[] triangles, int submesh) { subMeshCount = Math.Max(subMeshCount, submesh + 1); m_Triangles[submesh] = triangles ?? new int[0]; }
		public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; m_Triangles = new List<int[]> { new int[0] }; }
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			Bounds b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate(v);
			bounds = b;
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get { return sharedMesh ?? (sharedMesh = new Mesh()); } set { sharedMesh = value; } }
	}

	public class Renderer : Component
	{
		Material[] m_Materials = new Material[0];
		public bool enabled = true;
		public bool castShadows, receiveShadows;
		public int sortingOrder;
		public Material sharedMaterial { get { return m_Materials.Length > 0 ? m_Materials[0] : null; } set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; } }
		/// <summary>
		/// Hands back the shared material itself, unlike Unity, where reading material makes a copy
		/// that belongs to this renderer, so changes to it here reach every renderer sharing it.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		public Material[] sharedMaterials { get { return m_Materials; } set { m_Materials = value ?? new Material[0]; } }
		public Material[] materials { get { return m_Materials; } set { m_Materials = value ?? new Material[0]; } }
		/// <summary>
		/// True whenever the renderer is enabled and active here, unlike Unity, where it reports
		/// whether any camera actually sees the renderer.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Bounds bounds
		{
			get
			{
				MeshFilter mf = GetComponent<MeshFilter>();
				if (mf == null || mf.sharedMesh == null || mf.sharedMesh.vertices.Length == 0) return new Bounds(transform.position, Vector3.zero);
				Vector3[] v = mf.sharedMesh.vertices;
				Bounds b = new Bounds(transform.TransformPoint(v[0]), Vector3.zero);
				foreach (Vector3 p in v) b.Encapsulate(transform.TransformPoint(p));
				return b;
			}
		}
	}
	public class MeshRenderer : Renderer { }

	public struct RaycastHit
	{
		internal Collider m_Collider;
		internal Vector3 m_Point, m_Normal;
		internal float m_Distance;
		public Collider collider { get { return m_Collider; } }
		public Transform transform { get { return m_Collider == null ? null : m_Collider.transform; } }
		public Vector3 point { get { return m_Point; } set { m_Point = value; } }
		public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
		public float distance { get { return m_Distance; } set { m_Distance = value; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Bounds bounds { get { Renderer r = GetComponent<Renderer>(); return r != null ? r.bounds : new Bounds(transform.position, Vector3.zero); } }
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Mesh mesh = ColliderMesh();
			if (mesh == null) return false;
			Vector3[] v = mesh.vertices;
			int[] t = mesh.triangles;
			bool found = false;
			for (int i = 0; i + 2 < t.Length; i += 3)
			{
				Vector3 a = transform.TransformPoint(v[t[i]]), b = transform.TransformPoint(v[t[i + 1]]), c = transform.TransformPoint(v[t[i + 2]]);
				float d;
				if (IntersectTriangle(ray, a, b, c, out d) && d <= distance && (!found || d < hitInfo.m_Distance))
				{
					found = true;
					hitInfo = new RaycastHit { m_Collider = this, m_Distance = d, m_Point = ray.GetPoint(d), m_Normal = Vector3.Cross(b - a, c - a).normalized };
				}
			}
			return found;
		}
		internal virtual Mesh ColliderMesh() { MeshFilter mf = GetComponent<MeshFilter>(); return mf == null ? null : mf.sharedMesh; }

		// Moller-Trumbore, both faces.
		static bool IntersectTriangle(Ray ray, Vector3 a, Vector3 b, Vector3 c, out float dist)
		{
			// Back faces count as hits here, unlike Unity's default, under which raycasts against
			// mesh colliders pass through triangles seen from behind.
			dist = 0f;
			Vector3 e1 = b - a, e2 = c - a, p = Vector3.Cross(ray.direction, e2);
			float det = Vector3.Dot(e1, p);
			if (Math.Abs(det) < 1e-8f) return false;
			float inv = 1f / det;
			Vector3 s = ray.origin - a;
			float u = Vector3.Dot(s, p) * inv;
			if (u < 0f || u > 1f) return false;
			Vector3 q = Vector3.Cross(s, e1);
			float w = Vector3.Dot(ray.direction, q) * inv;
			if (w < 0f || u + w > 1f) return false;
			dist = Vector3.Dot(e2, q) * inv;
			return dist >= 0f;
		}
	}
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
		internal override Mesh ColliderMesh() { return sharedMesh; }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		// Rays meet the box (center, size, in the object's space) on its faces.
		internal override Mesh ColliderMesh()
		{
			Vector3[] v = new Vector3[8];
			for (int i = 0; i < 8; i++)
				v[i] = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1f : 1f, (i & 2) == 0 ? -1f : 1f, (i & 4) == 0 ? -1f : 1f));
			return new Mesh { vertices = v, triangles = new[] { 0, 1, 3, 0, 3, 2, 4, 5, 7, 4, 7, 6, 0, 1, 5, 0, 5, 4, 2, 3, 7, 2, 7, 6, 0, 2, 6, 0, 6, 4, 1, 3, 7, 1, 7, 5 } };
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, -1); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, -1); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				RaycastHit h;
				if (!c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.Raycast(ray, out h, distance) && (!found || h.distance < hitInfo.distance)) { hitInfo = h; found = true; }
			}
			return found;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(new Ray(origin, direction), out h); }
	}


	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;
		public float depth;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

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
		public static Camera mainCamera { get { return main; } }
		/// <summary>
		/// Gives the main camera here, unlike Unity, where current is the camera that is rendering
		/// right now and is null outside rendering callbacks.
		/// </summary>
		public static Camera current { get { return main; } }
		public static Camera[] allCameras { get { return Array.FindAll(FindObjectsOfType<Camera>(), c => c.isActiveAndEnabled); } }

		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		/// <summary>
		/// The setter ignores the value here, so the aspect always follows the pixel rectangle; in
		/// Unity a set aspect overrides it until ResetAspect is called.
		/// </summary>
		public float aspect { get { return pixelRect.height > 0f ? pixelRect.width / pixelRect.height : 1f; } set { } }

		// Camera space: x right, y up, z forward (distance in front of the camera).
		float HalfHeightAt(float z) { return orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 c = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float hh = HalfHeightAt(c.z);
			if (hh == 0f) return new Vector3(0.5f, 0.5f, c.z);
			return new Vector3(0.5f + c.x / (hh * aspect) * 0.5f, 0.5f + c.y / hh * 0.5f, c.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float hh = HalfHeightAt(position.z);
			Vector3 c = new Vector3((position.x - 0.5f) * 2f * hh * aspect, (position.y - 0.5f) * 2f * hh, position.z);
			return transform.position + transform.rotation * c;
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			Rect p = pixelRect;
			return new Vector3(p.x + v.x * p.width, p.y + v.y * p.height, v.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 position) { Rect p = pixelRect; return new Vector3((position.x - p.x) / p.width, (position.y - p.y) / p.height, position.z); }
		public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
		public Ray ViewportPointToRay(Vector3 position)
		{
			if (orthographic)
			{
				Vector3 origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
				return new Ray(origin, transform.forward);
			}
			Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, 1f));
			return new Ray(transform.position, far - transform.position);
		}
	}

	public class AudioClip : Object
	{
		internal float m_Length;
		internal int m_Frequency = 44100, m_Channels = 1;
		public float length { get { return m_Length; } }
		public int samples { get { return (int)(m_Length * m_Frequency); } }
		public int channels { get { return m_Channels; } }
		public bool isReadyToPlay { get { return true; } }

		// Length from a RIFF/WAVE header; other formats are taken as silent clips of no length.
		internal static AudioClip FromBytes(string name, byte[] data)
		{
			AudioClip clip = new AudioClip { name = name };
			if (data.Length >= 44 && Encoding.ASCII.GetString(data, 0, 4) == "RIFF" && Encoding.ASCII.GetString(data, 8, 4) == "WAVE")
			{
				int channels = BitConverter.ToInt16(data, 22), rate = BitConverter.ToInt32(data, 24), bits = BitConverter.ToInt16(data, 34);
				int pos = 12;
				while (pos + 8 <= data.Length)
				{
					int size = BitConverter.ToInt32(data, pos + 4);
					if (Encoding.ASCII.GetString(data, pos, 4) == "data" && rate > 0 && channels > 0 && bits > 0)
					{
						clip.m_Frequency = rate; clip.m_Channels = channels;
						clip.m_Length = (float)size / (rate * channels * (bits / 8));
						break;
					}
					pos += 8 + size + (size & 1);
				}
			}
			return clip;
		}
	}


	// Plays nothing: keeps the state the game reads back (clip, volume, playing until the clip's length has passed).
	public class AudioSource : Behaviour
	{
		float m_StartTime = -1f;
		bool m_Paused;
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop, mute, playOnAwake = true, ignoreListenerVolume, bypassEffects;
		public int priority = 128;

		public bool isPlaying { get { return m_StartTime >= 0f && !m_Paused && clip != null && (loop || Time.time < m_StartTime + clip.length); } }
		public float time { get { return m_StartTime < 0f ? 0f : clip == null || clip.length <= 0f ? 0f : loop ? Mathf.Repeat(Time.time - m_StartTime, clip.length) : Math.Min(clip.length, Time.time - m_StartTime); } set { m_StartTime = Time.time - value; } }
		public void Play() { m_StartTime = Time.time; m_Paused = false; }
		public void Play(ulong delay) { m_StartTime = Time.time + delay / 44100f; m_Paused = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void Stop() { m_StartTime = -1f; m_Paused = false; }
		public void Pause() { m_Paused = true; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}


	public class AnimationClip : Object
	{
		public float length;
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		static readonly string[] s_TextExt = { ".bytes", ".txt", ".xml", ".json", ".csv", ".htm", ".html", ".yaml" };
		static readonly string[] s_ImageExt = { ".png", ".jpg", ".jpeg", ".tga", ".bmp", ".psd", ".gif" };
		static readonly string[] s_AudioExt = { ".wav", ".ogg", ".mp3", ".aif", ".aiff" };

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			Type type = systemTypeInstance ?? typeof(Object);
			string file = null;
			foreach (string root in Roots())
				if ((file = FindFile(Path.Combine(root, "Resources"), path, type)) != null) break;
			// One object per file while the file stays as it is.
			string key = (file != null ? file + "|" + File.GetLastWriteTimeUtc(file).Ticks + "|" + new FileInfo(file).Length : path) + "|" + type.Name;
			Object o;
			if (s_Cache.TryGetValue(key, out o) && o) return o;
			o = file != null ? FromFile(file, Path.GetFileNameWithoutExtension(file), type) : null;
			// A texture the project does not hold stands as a blank texture carrying the asked name.
			if (o == null && type == typeof(Texture2D)) o = new Texture2D(4, 4) { name = Path.GetFileName(path) };
			if (o != null) s_Cache[key] = o;
			return o;
		}
		// Application.dataPath first; when the host points it at another folder, what that folder lacks comes from the repository's.
		static IEnumerable<string> Roots()
		{
			yield return Application.dataPath;
			string repo = Application.RepositoryAssets();
			if (Path.GetFullPath(repo) != Path.GetFullPath(Application.dataPath)) yield return repo;
		}
		internal static void ClearCache() { s_Cache.Clear(); }
		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			List<Object> list = new List<Object>();
			HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (string root in Roots())
			{
				string dir = Path.Combine(root, "Resources", path ?? "");
				if (!Directory.Exists(dir)) continue;
				foreach (string f in Directory.GetFiles(dir))
				{
					string rel = Path.Combine(path ?? "", Path.GetFileNameWithoutExtension(f));
					if (f.EndsWith(".meta") || !seen.Add(rel)) continue;
					Object o = Load(rel, systemTypeInstance);
					if (o != null && systemTypeInstance.IsInstanceOfType(o)) list.Add(o);
				}
			}
			return list.ToArray();
		}
		// A path under the project folder (the folder holding Assets), extension included.
		public static Object LoadAssetAtPath(string assetPath, Type type)
		{
			string file = Path.Combine(Path.GetDirectoryName(Application.dataPath), assetPath);
			return File.Exists(file) ? FromFile(file, Path.GetFileNameWithoutExtension(file), type ?? typeof(Object)) : null;
		}
		/// <summary>
		/// Only drops the asset from this stub's cache; the object itself stays usable, unlike
		/// Unity, which frees the asset's loaded data.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload)
		{
			List<string> keys = new List<string>();
			foreach (KeyValuePair<string, Object> kv in s_Cache) if (ReferenceEquals(kv.Value, assetToUnload)) keys.Add(kv.Key);
			foreach (string k in keys) s_Cache.Remove(k);
		}
		/// <summary>
		/// Unloads nothing and returns at once, unlike Unity, which frees assets that nothing
		/// references any longer.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

		static string FindFile(string dir, string path, Type type)
		{
			string full = Path.Combine(dir, path.Replace('\\', '/'));
			string folder = Path.GetDirectoryName(full), stem = Path.GetFileName(full);
			if (!Directory.Exists(folder))
			{
				folder = FindFolderIgnoreCase(dir, Path.GetDirectoryName(path.Replace('\\', '/')));
				if (folder == null || !Directory.Exists(folder)) return null;
			}
			string best = null;
			foreach (string f in Directory.GetFiles(folder))
			{
				if (!string.Equals(Path.GetFileNameWithoutExtension(f), stem, StringComparison.OrdinalIgnoreCase) || f.EndsWith(".meta")) continue;
				if (Fits(Path.GetExtension(f).ToLowerInvariant(), type)) return f;
				if (best == null) best = f;
			}
			return type == typeof(Object) ? best : null;
		}
		static string FindFolderIgnoreCase(string root, string rel)
		{
			string cur = root;
			if (string.IsNullOrEmpty(rel)) return cur;
			foreach (string part in rel.Split('/'))
			{
				if (!Directory.Exists(cur)) return null;
				string next = null;
				foreach (string d in Directory.GetDirectories(cur))
					if (string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase)) { next = d; break; }
				if (next == null) return null;
				cur = next;
			}
			return cur;
		}
		static bool Fits(string ext, Type type)
		{
			if (type == typeof(TextAsset)) return Array.IndexOf(s_TextExt, ext) >= 0;
			if (typeof(Texture).IsAssignableFrom(type)) return Array.IndexOf(s_ImageExt, ext) >= 0;
			if (type == typeof(AudioClip)) return Array.IndexOf(s_AudioExt, ext) >= 0;
			if (type == typeof(Font)) return ext == ".ttf" || ext == ".otf" || ext == ".fontsettings";
			if (type == typeof(Material)) return ext == ".mat";
			if (type == typeof(GameObject)) return ext == ".prefab";
			return type == typeof(Object);
		}
		internal static Object FromFile(string file, string name, Type type)
		{
			string ext = Path.GetExtension(file).ToLowerInvariant();
			byte[] data = File.ReadAllBytes(file);
			Object o;
			if (Array.IndexOf(s_ImageExt, ext) >= 0) { Texture2D t = new Texture2D(2, 2); t.LoadImage(data); o = t; }
			else if (Array.IndexOf(s_AudioExt, ext) >= 0) o = AudioClip.FromBytes(name, data);
			else if (ext == ".ttf" || ext == ".otf" || ext == ".fontsettings") o = new Font();
			else if (ext == ".mat") o = new Material((Shader)null);
			else if (ext == ".prefab" && data.Length > 0) o = Prefab.Read(data, name);
			else if (ext == ".prefab") { GameObject go = new GameObject(name); go.SetActive(false); o = go; }
			else o = new TextAsset { m_Bytes = data };
			o.name = name;
			return type.IsInstanceOfType(o) ? o : null;
		}
	}

	// A bundle downloaded by WWW: the stand-in reads it as a zip archive of asset files (name = file name without extension).
	public class AssetBundle : Object
	{
		readonly Dictionary<string, KeyValuePair<string, byte[]>> m_Entries = new Dictionary<string, KeyValuePair<string, byte[]>>(StringComparer.OrdinalIgnoreCase);
		public Object mainAsset { get { foreach (string n in m_Entries.Keys) return Load(n); return null; } }

		internal static AssetBundle FromBytes(byte[] data)
		{
			AssetBundle b = new AssetBundle();
			try
			{
				using (System.IO.Compression.ZipArchive zip = new System.IO.Compression.ZipArchive(new MemoryStream(data)))
					foreach (System.IO.Compression.ZipArchiveEntry e in zip.Entries)
					{
						if (e.Length == 0 && e.FullName.EndsWith("/")) continue;
						MemoryStream ms = new MemoryStream();
						using (Stream s = e.Open()) s.CopyTo(ms);
						b.m_Entries[Path.GetFileNameWithoutExtension(e.Name)] = new KeyValuePair<string, byte[]>(e.Name, ms.ToArray());
					}
			}
			catch (InvalidDataException) { return null; }
			return b;
		}
		public bool Contains(string name) { return m_Entries.ContainsKey(name); }
		public Object Load(string name) { return Load(name, typeof(Object)); }
		public Object Load(string name, Type type)
		{
			KeyValuePair<string, byte[]> e;
			if (!m_Entries.TryGetValue(name, out e)) return null;
			string tmp = Path.Combine(Application.temporaryCachePath, Guid.NewGuid().ToString("N") + Path.GetExtension(e.Key));
			File.WriteAllBytes(tmp, e.Value);
			try { return Resources.FromFile(tmp, name, type ?? typeof(Object)); }
			finally { File.Delete(tmp); }
		}
		public Object[] LoadAll() { return LoadAll(typeof(Object)); }
		public Object[] LoadAll(Type type)
		{
			List<Object> list = new List<Object>();
			foreach (string n in m_Entries.Keys) { Object o = Load(n, type); if (o != null) list.Add(o); }
			return list.ToArray();
		}
		/// <summary>
		/// Only forgets the entries, even when the argument is true, unlike Unity, where true also
		/// destroys every object already loaded from the bundle.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { m_Entries.Clear(); }
	}

	public static class Caching
	{
		public static int expirationDelay = 150 * 24 * 3600;
		public static long maximumAvailableDiskSpace = 4L << 30;
		public static bool enabled = true;
		public static bool ready { get { return true; } }
	}
}
