// Stand-in for the Unity engine: renderers, materials, textures with real pixels, sprites, text
// meshes, lights, particles, the Animator's state, audio sources, clips, the mixer, the microphone
// device and the Android activity bridge. Apart from Texture2D's pixels these only keep their state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material _material;
		/// <summary>
		/// Both material and sharedMaterial give the same lazily created object here, unlike Unity,
		/// where material gives a per-renderer copy of the shared material.
		/// </summary>
		public Material material { get { return _material ?? (_material = new Material((Shader)null) { name = name }); } set { _material = value; } }
		public Material sharedMaterial { get { return material; } set { material = value; } }
		/// <summary>
		/// This stub holds one material: materials is a one-item array and its setter keeps only
		/// the first, unlike Unity, which keeps every slot.
		/// </summary>
		public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
		public int sortingOrder;
		public string sortingLayerName = "Default";
		/// <summary>
		/// Bounds here come from the transform's position and lossy scale, unlike Unity, which
		/// measures the drawn mesh or sprite; isVisible here means enabled and active, not seen by
		/// a camera as in Unity.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}
	public class MeshRenderer : Renderer { }
	public class ParticleSystemRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX, flipY;
	}
	public class LineRenderer : Renderer
	{
		public int positionCount;
		public float startWidth, endWidth;
		public Color startColor, endColor;
		readonly Dictionary<int, Vector3> points = new Dictionary<int, Vector3>();
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
		public Vector3 GetPosition(int index) { Vector3 p; return points.TryGetValue(index, out p) ? p : Vector3.zero; }
	}
	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, unlike Unity, which returns null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		internal Material() { }
		public Material(Shader shader) { this.shader = shader; }
		/// <summary>
		/// This copies only the shader, colour and main texture, unlike Unity, which copies every
		/// property.
		/// </summary>
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; }
		public void SetColor(string prop, Color c) { if (prop == "_Color") color = c; props[prop] = c; }
		public Color GetColor(string prop) { return prop == "_Color" ? color : props.TryGetValue(prop, out var v) ? (Color)v : Color.white; }
		public void SetTexture(string prop, Texture t) { if (prop == "_MainTex") mainTexture = t; props[prop] = t; }
		public Texture GetTexture(string prop) { return prop == "_MainTex" ? mainTexture : props.TryGetValue(prop, out var v) ? (Texture)v : null; }
		public void SetFloat(string prop, float f) { props[prop] = f; }
		public void SetTextureOffset(string prop, Vector2 offset) { if (prop == "_MainTex") mainTextureOffset = offset; props[prop + "_ST"] = offset; }
		public void CopyPropertiesFromMaterial(Material m) { shader = m.shader; color = m.color; mainTexture = m.mainTexture; mainTextureOffset = m.mainTextureOffset; mainTextureScale = m.mainTextureScale; foreach (var kv in m.props) props[kv.Key] = kv.Value; }
		public float GetFloat(string prop) { return props.TryGetValue(prop, out var v) ? (float)v : 0f; }
	}

	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
		public FilterMode filterMode = FilterMode.Bilinear;
		public TextureWrapMode wrapMode;
	}
	/// <summary>A texture with real pixels, bottom row first as in Unity.</summary>
	public class Texture2D : Texture
	{
		Color[] pixels;
		public TextureFormat format = TextureFormat.RGBA32;
		public Texture2D(int width, int height) { Resize(width, height); }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { Resize(width, height); this.format = format; }
		internal void DetachPixels() { pixels = (Color[])pixels.Clone(); }
		public bool Resize(int w, int h)
		{
			width = Math.Max(1, w); height = Math.Max(1, h);
			pixels = Enumerable.Repeat(Color.white, width * height).ToArray();
			return true;
		}
		public Color GetPixel(int x, int y)
		{
			// This always clamps, whatever wrapMode says, unlike Unity, where Repeat wraps the
			// coordinates.
			x = Mathf.Clamp(x, 0, width - 1); y = Mathf.Clamp(y, 0, height - 1);
			return pixels[y * width + x];
		}
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public Color[] GetPixels(int x, int y, int w, int h)
		{
			var r = new Color[w * h];
			for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) r[j * w + i] = GetPixel(x + i, y + j);
			return r;
		}
		public void SetPixels(Color[] colors)
		{
			if (colors.Length != pixels.Length) throw new ArgumentException("Array size must be at least width*height");
			Array.Copy(colors, pixels, pixels.Length);
		}
		public void SetPixels(int x, int y, int w, int h, Color[] colors)
		{
			for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) SetPixel(x + i, y + j, colors[j * w + i]);
		}
		public Color32[] GetPixels32() { return pixels.Select(c => (Color32)c).ToArray(); }
		public void SetPixels32(Color32[] colors) { SetPixels(colors.Select(c => (Color)c).ToArray()); }
		/// <summary>
		/// Apply does nothing here, because pixels are read straight from the array; in Unity it
		/// uploads the changes to the GPU.
		/// </summary>
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		/// <summary>Decodes PNG or JPEG bytes into the texture (StbImageSharp).</summary>
		public bool LoadImage(byte[] data)
		{
			try
			{
				var img = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
				width = img.Width; height = img.Height;
				pixels = new Color[width * height];
				for (int y = 0; y < height; y++)
					for (int x = 0; x < width; x++)
					{
						int i = ((height - 1 - y) * width + x) * 4;
						pixels[y * width + x] = new Color32(img.Data[i], img.Data[i + 1], img.Data[i + 2], img.Data[i + 3]);
					}
				return true;
			}
			catch (Exception) { return false; }
		}
		/// <summary>The texture as PNG bytes, RGBA, its top row first (StbImageWriteSharp).</summary>
		public byte[] EncodeToPNG()
		{
			var data = new byte[width * height * 4];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Color32 c = pixels[y * width + x];
					int i = ((height - 1 - y) * width + x) * 4;
					data[i] = c.r; data[i + 1] = c.g; data[i + 2] = c.b; data[i + 3] = c.a;
				}
			var png = new System.IO.MemoryStream();
			new StbImageWriteSharp.ImageWriter().WritePng(data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, png);
			return png.ToArray();
		}
	}
	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public Vector2 pivot;
		public float pixelsPerUnit = 100f;
		/// <summary>
		/// Bounds stay centred on zero whatever the pivot is, unlike Unity, where the pivot shifts
		/// them.
		/// </summary>
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)); } }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" }; }
	}
	public class Font : Object { }
	public class GUIStyle { }
	public class GUISkin : Object { public GUIStyle textArea = new GUIStyle(); }
	/// <summary>Immediate-mode GUI: draws nothing here; a text area gives back its text.</summary>
	public static class GUI { public static string TextArea(Rect position, string text, GUIStyle style) { return text; } }
	/// <summary>Editor gizmos: draw nothing.</summary>
	public static class Gizmos { public static void DrawWireCube(Vector3 center, Vector3 size) { } }

	public enum LightType { Spot, Directional, Point }
	public class Light : Behaviour
	{
		public float intensity = 1f, range = 10f;
		public Color color = Color.white;
		public LightType type = LightType.Point;
	}

	public class ParticleSystem : Component
	{
		bool playing;
		public bool isPlaying { get { return playing; } }
		public bool isStopped { get { return !playing; } }
		public void Play() { playing = true; }
		public void Play(bool withChildren) { playing = true; }
		public void Stop() { playing = false; }
		public void Stop(bool withChildren) { playing = false; }
		/// <summary>
		/// Pause makes isStopped true here, unlike Unity, where a paused system is neither playing
		/// nor stopped.
		/// </summary>
		public void Pause() { playing = false; }
		public void Clear() { }
		public void Emit(int count) { }
		public Color startColor = Color.white;
		public bool enableEmission = true;
		float shapeRadius = 1f;
		public ShapeModule shape { get { return new ShapeModule { system = this }; } }
		public struct ShapeModule
		{
			internal ParticleSystem system;
			public float radius { get { return system.shapeRadius; } set { system.shapeRadius = value; } }
		}
		public MainModule main { get { return new MainModule { system = this }; } }
		public struct MainModule
		{
			internal ParticleSystem system;
			public Color startColor { get { return system.startColor; } set { system.startColor = value; } }
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public float normalizedTime;
		public float length;
		public bool IsName(string name) { return state == name; }
	}
	public class RuntimeAnimatorController : Object { }
	/// <summary>Keeps the state last played and its parameters; GetCurrentAnimatorStateInfo answers from them.</summary>
	public class Animator : Behaviour
	{
		public string state = "";
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController;
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		float playedAt;
		public readonly List<string> played = new List<string>();
		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = stateName; playedAt = Time.time; played.Add(stateName);
			List<StateMachineBehaviour> entered;
			if (stateBehaviours.TryGetValue(stateName, out entered))
				foreach (var b in entered.ToArray()) b.OnStateEnter(this, GetCurrentAnimatorStateInfo(0), Math.Max(0, layer));
		}
		readonly Dictionary<string, List<StateMachineBehaviour>> stateBehaviours = new Dictionary<string, List<StateMachineBehaviour>>();
		/// <summary>Host: a behaviour of the controller's state (as the animator controller holds it); entering the state calls its OnStateEnter.</summary>
		public void AddStateBehaviour(string stateName, StateMachineBehaviour behaviour)
		{
			if (!stateBehaviours.ContainsKey(stateName)) stateBehaviours[stateName] = new List<StateMachineBehaviour>();
			stateBehaviours[stateName].Add(behaviour);
		}
		/// <summary>
		/// CrossFade jumps to the state at once and ignores the duration. normalizedTime grows with
		/// the time since Play, scaled by speed against a fixed length of 1, and layers are
		/// ignored.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		/// <summary>
		/// A trigger here stays set until ResetTrigger, unlike Unity, where a transition consumes
		/// it.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; }
		public void ResetTrigger(string name) { parameters.Remove(name); }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && v is bool b && b; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out var v) && v is int i ? i : 0; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out var v) && v is float f ? f : 0f; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state, normalizedTime = (Time.time - playedAt) * speed, length = 1f }; }
	}
	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class AudioClip : Object
	{
		public float length;
		public int samples, channels = 1, frequency = 44100;
		float[] data = new float[0];
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = (float)lengthSamples / frequency, data = new float[lengthSamples * channels] };
		}
		public bool GetData(float[] buffer, int offsetSamples) { Array.Copy(data, offsetSamples, buffer, 0, Math.Min(buffer.Length, data.Length - offsetSamples)); return true; }
		public bool SetData(float[] buffer, int offsetSamples) { Array.Copy(buffer, 0, data, offsetSamples, Math.Min(buffer.Length, data.Length - offsetSamples)); return true; }
	}
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, time;
		public bool loop, mute, playOnAwake = true;
		public Audio.AudioMixerGroup outputAudioMixerGroup;
		bool playing;
		float startedAt;
		public readonly List<string> played = new List<string>();
		public bool isPlaying { get { return playing && (loop || clip == null || clip.length <= 0 || Time.unscaledTime - startedAt < clip.length / Math.Max(0.01f, Math.Abs(pitch))); } }
		public void Play() { playing = true; startedAt = Time.unscaledTime; played.Add(clip != null ? clip.name : ""); }
		/// <summary>
		/// The delay is ignored, and playback counts as started at once.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
		public void PlayOneShot(AudioClip c, float volumeScale) { played.Add(c != null ? c.name : ""); }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void UnPause() { playing = true; }
	}

	/// <summary>The microphone device: records a silent clip of the asked length.</summary>
	public sealed class Microphone
	{
		static readonly HashSet<string> recording = new HashSet<string>();
		public static string[] devices = { "Built-in Microphone" };
		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			recording.Add(deviceName ?? "");
			return AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
		}
		public static void End(string deviceName) { recording.Remove(deviceName ?? ""); }
		public static bool IsRecording(string deviceName) { return recording.Contains(deviceName ?? ""); }
	}

	/// <summary>The Android activity behind AndroidJavaClass/AndroidJavaObject: each call is recorded and printed, nothing more.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public static readonly List<string> Calls = new List<string>();
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Call(string methodName, params object[] args) { Record(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { Record(methodName, args); return default(T); }
		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
			return default(T);
		}
		public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { Record(methodName, args); return default(T); }
		void Record(string methodName, object[] args)
		{
			string call = methodName + "(" + string.Join(", ", (args ?? new object[0]).Select(a => Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture))) + ")";
			Calls.Add(call);
			Console.WriteLine("[activity] " + call);
		}
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixerGroup : Object { }
	/// <summary>Keeps its exposed float parameters.</summary>
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> values = new Dictionary<string, float>();
		public bool SetFloat(string name, float value) { values[name] = value; return true; }
		public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
	}
}

namespace Spine.Unity
{
	/// <summary>The spine animation runtime is only imported by the scripts; nothing of it is used.</summary>
	internal static class Runtime { }
}
