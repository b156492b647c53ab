/*
 * Stand-in for the Unity engine's components, assets and services (UnityEngine): Transform,
 * Camera, Rigidbody2D, colliders, renderers, audio, particles, animation, WWW, Time, Screen,
 * Input, Application, PlayerPrefs, Resources and Debug, with the members the scripts use. Assets
 * are plain named objects; sounds are not played and nothing is drawn.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum Space { World, Self }
	public enum KeyCode { Escape = 27 }
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }
	public enum TextureFormat { RGB24 = 3 }

	public class Transform : Component
	{
		internal Transform up;
		internal List<Transform> kids = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		Vector3 lossyScale => up == null ? localScale : Vector3.Scale(up.lossyScale, localScale);

		public Vector3 position
		{
			get => up == null ? localPosition : up.position + up.rotation * Vector3.Scale(up.lossyScale, localPosition);
			set
			{
				var s = up == null ? Vector3.one : up.lossyScale;
				var p = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position);
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get => up == null ? localRotation : up.rotation * localRotation;
			set => localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value;
		}

		public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value); }
		public Vector3 right => rotation * Vector3.right;
		public int childCount => kids.Count;

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get => up;
			set
			{
				var p = position;
				up?.kids.Remove(this);
				up = value;
				value?.kids.Add(this);
				position = p;
			}
		}

		public Transform FindChild(string name) => kids.FirstOrDefault(k => k.name == name);

		public void SetAsLastSibling()
		{
			up?.kids.Remove(this);
			up?.kids.Add(this);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			if (relativeTo == Space.Self) Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z);
			else rotation = Quaternion.Euler(eulerAngles) * rotation;
		}

		public void Translate(Vector3 translation) => position += rotation * translation;

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 pivot = new Vector2(0.5f, 0.5f);

		public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		public float aspect => (float)Screen.width / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + new Vector3(
			(position.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
			(position.y / Screen.height - 0.5f) * 2 * orthographicSize, position.z);
	}

	public class Canvas : Behaviour { }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;

		// Force over one physics step of 0.02 s.
		public void AddForce(Vector2 force) => velocity += force / mass * 0.02f;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public class Collision2D
	{
		internal Collision2D(GameObject other) => gameObject = other;

		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
	}

	public struct RaycastHit { }
	public struct Ray { }

	public class Renderer : Behaviour
	{
		Material own;

		public Material material
		{
			get => own ??= new Material { name = name + " (Instance)" };
			set => own = value;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class MeshRenderer : Renderer { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public AudioRolloffMode rolloffMode;

		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
	}

	// Alive until duration seconds of scaled time have passed since it last started; plays when it comes alive.
	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool enableEmission = true;
		double started = double.NegativeInfinity;

		internal override void Enabled() => Play();

		public void Play() => started = Engine.clock;

		public void Play(bool withChildren)
		{
			foreach (var p in Systems(withChildren)) p.Play();
		}

		public void Clear()
		{
			foreach (var p in Systems(true)) p.started = double.NegativeInfinity;
		}

		public bool IsAlive(bool withChildren) => Systems(withChildren).Any(p => Engine.clock - p.started < p.duration);

		ParticleSystem[] Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
	}

	// Every clip lasts one second of scaled time; queued clips follow each other.
	public class Animation : Behaviour
	{
		List<string> clips = new List<string>();
		double start;

		public void Play(string animation)
		{
			clips.Clear();
			clips.Add(animation);
			start = Engine.clock;
		}

		public void PlayQueued(string animation)
		{
			Advance();
			if (clips.Count == 0) Play(animation);
			else clips.Add(animation);
		}

		public void CrossFadeQueued(string animation) => PlayQueued(animation);

		public bool isPlaying
		{
			get
			{
				Advance();
				return clips.Count > 0;
			}
		}

		public bool IsPlaying(string name)
		{
			Advance();
			return clips.Count > 0 && clips[0] == name;
		}

		void Advance()
		{
			for (; clips.Count > 0 && Engine.clock - start >= 1; start += 1) clips.RemoveAt(0);
		}
	}

	public class Animator : Behaviour { }

	public class Sprite : Object { }
	public class Font : Object { }
	public class AudioClip : Object { }
	public class AnimationClip : Object { }
	public class Texture : Object { }

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Texture2D : Texture
	{
		internal byte[] data = new byte[0];

		internal Texture2D() { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }

		public byte[] EncodeToPNG() => data;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
	}

	// Downloads its URL in the background; a coroutine that yields it holds the frame until the download ends.
	public class WWW
	{
		static HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		Task<byte[]> download;

		public WWW(string url) => download = http.GetByteArrayAsync(url);

		public bool isDone => download.IsCompleted;
		public string error => download.IsFaulted || download.IsCanceled ? download.Exception?.InnerException?.Message ?? "canceled" : null;
		public byte[] bytes => download.IsCompletedSuccessfully ? download.Result : new byte[0];

		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (download.IsCompletedSuccessfully) tex.data = download.Result;
		}

		internal bool Finish()
		{
			download.ContinueWith(t => { }).Wait();
			return true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad => (float)Engine.levelClock;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	// The host moves the pointer and holds or releases the mouse button and keys.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool held;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static bool was;
		internal static HashSet<KeyCode> keysWas = new HashSet<KeyCode>();

		public static bool GetMouseButton(int button) => held;
		public static bool GetMouseButtonDown(int button) => held && !was;
		public static bool GetMouseButtonUp(int button) => !held && was;
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !keysWas.Contains(key);
	}

	public static class Application
	{
		public static string loadedLevelName => Engine.level;

		public static void LoadLevel(string name) => Engine.next = name;

		public static void Quit() => Engine.quit = true;
	}

	// Kept in a JSON file between runs: the file PLAYERPREFS_FILE names, else PlayerPrefs.json beside the program.
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> All()
		{
			var file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
			if (file != path)
			{
				path = file;
				prefs = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
			}
			return prefs;
		}

		static void Set(string key, string value)
		{
			All()[key] = value;
			File.WriteAllText(path, JsonSerializer.Serialize(prefs));
		}

		static string Get(string key) => All().TryGetValue(key, out var value) ? value : null;

		public static int GetInt(string key, int defaultValue = 0) => Get(key) is string v ? int.Parse(v) : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => Get(key) is string v ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Get(key) ?? defaultValue;
		public static void SetInt(string key, int value) => Set(key, value.ToString());
		public static void SetFloat(string key, float value) => Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Set(key, value);
	}

	// Finds the file of that name in the Resources folder beside the program; its extension names the asset's type.
	public static class Resources
	{
		public static Object Load(string path) => Load(path, typeof(Object));

		public static Object Load(string path, Type systemTypeInstance)
		{
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			var file = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*").FirstOrDefault() : null;
			Object asset = Path.GetExtension(file) switch
			{
				".wav" => new AudioClip(),
				".png" => new Texture2D { data = File.ReadAllBytes(file) },
				".ttf" => new Font(),
				_ => null,
			};
			if (asset == null || !systemTypeInstance.IsInstanceOfType(asset)) return null;
			asset.name = path;
			return asset;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
