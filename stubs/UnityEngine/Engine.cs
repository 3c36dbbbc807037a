// Stand-in for the rest of the Unity engine API that the scripts call: Application, PlayerPrefs, Input,
// Time, Random, Debug, SystemInfo, Screen, rendering, audio, animation and textures. See README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public enum SystemLanguage { Chinese, English, French, German, Italian, Japanese, Korean, Spanish, Unknown }

	public static class Application
	{
		public static SystemLanguage systemLanguage => Host.language;
		public static string persistentDataPath => Host.dataPath;
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) => Host.Load(name, false);
		public static AsyncOperation LoadLevelAsync(string levelName) => Host.Load(levelName, false);
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName) => Host.Load(levelName, true);
		public static void OpenURL(string url) => Console.WriteLine("[OpenURL] " + url);

		/// <summary>The renderer is not rebuilt, so the shot is a blank PNG of the screen's size.</summary>
		public static void CaptureScreenshot(string filename)
		{
			int w = Screen.width, h = Screen.height;
			var pixels = new MemoryStream();
			using (var z = new ZLibStream(pixels, CompressionLevel.Optimal)) z.Write(new byte[h * (1 + 3 * w)]);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			void Chunk(string type, byte[] data)
			{
				byte[] body = type.Select(ch => (byte)ch).Concat(data).ToArray();
				uint crc = 0xFFFFFFFF;
				foreach (byte b in body)
				{
					crc ^= b;
					for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
				png.Write(BigEndian((uint)data.Length));
				png.Write(body);
				png.Write(BigEndian(~crc));
			}
			Chunk("IHDR", BigEndian((uint)w).Concat(BigEndian((uint)h)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
			Chunk("IDAT", pixels.ToArray());
			Chunk("IEND", new byte[0]);
			File.WriteAllBytes(filename, png.ToArray());
		}

		static byte[] BigEndian(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
	}

	/// <summary>Kept in a file under persistentDataPath, written on each change.</summary>
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (path != file)
				{
					file = path;
					prefs = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				}
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out int v) ? v : defaultValue;
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void SetInt(string key, int value) { Prefs[key] = value; Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }

		public static void Save()
		{
			var lines = Prefs.Select(p => p.Key + "=" + p.Value).ToList();
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, lines);
		}
	}

	public static class Input
	{
		public static int touchCount => Host.touches;
		public static bool GetMouseButtonDown(int button) => button == 0 && Host.down;
		public static bool GetMouseButtonUp(int button) => button == 0 && Host.up;
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;
		public static float time => (float)Host.time;
	}

	public static class Random
	{
		public static int Range(int min, int max) => min < max ? Host.random.Next(min, max) : min;
		public static float Range(float min, float max) => min + (float)Host.random.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class SystemInfo
	{
		public static string deviceModel => Host.deviceModel;
	}

	public static class Screen
	{
		public static int width => 640;
		public static int height => 1136;
	}

	public class WWW
	{
		public static string EscapeURL(string s) => Uri.EscapeDataString(s);
	}

	public class Camera : Behaviour { }

	public class Material : Object
	{
		public Color color = Color.white;
		internal Component owner;
	}

	public class Renderer : Component
	{
		Material shared;
		public Material material { get => shared ?? (shared = new Material { owner = this }); set => shared = value; }
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public override Bounds bounds => new Bounds(transform.position, sprite == null ? Vector3.zero : sprite.bounds.size);
	}

	public class Sprite : Object
	{
		public Bounds bounds { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
			new Sprite { name = texture.name, bounds = new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit)) };
	}

	public enum TextureFormat { RGB24 }

	/// <summary>Blank: nothing is rendered, so ReadPixels and Apply leave it as it is.</summary>
	public class Texture2D : Object
	{
		public int width { get; }
		public int height { get; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
		public void Apply() { }
	}

	/// <summary>A looping source plays until Stop; a one-shot source counts as played.</summary>
	public class AudioSource : Behaviour
	{
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	/// <summary>The animator controller asset is not here, so its parameters drive nothing.</summary>
	public class Animator : Behaviour
	{
		public void SetBool(string name, bool value) { }
	}

	public struct AnimatorStateInfo { }

	public abstract class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		Material shared;
		public string text = "";
		public Material material => shared ?? (shared = new Material { owner = this });
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public Image image => GetComponent<Image>();
	}
}
