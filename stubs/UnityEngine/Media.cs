// Stand-in for Unity 4's renderers, camera, animation, audio, particles, textures, Resources,
// Application and Debug. Nothing is drawn or heard: clips and sounds keep their time, a clip's events
// call the object's scripts as its time passes them, and each sound played, clip started, particle
// burst and URL opened adds a line to the host log.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public enum TextureFormat { RGB24 = 3 }

	public enum SystemLanguage { English = 10, German = 15 }

	public class Renderer : Component
	{
		public bool enabled = true;

		public bool isVisible { get { return enabled && Alive && gameObject.activeInHierarchy; } }
	}

	public class ParticleSystemRenderer : Renderer { }

	public class Camera : Behaviour
	{
		/// <summary>The camera on the object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>From the camera's position, shifted by the point's offset from the screen centre, along its forward.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = transform.position + new Vector3(position.x - Screen.width / 2f, 0, position.y - Screen.height / 2f);
			return new Ray(origin, transform.forward);
		}
	}

	/// <summary>A call to one of the object's script methods at a time of a clip.</summary>
	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class AnimationClip : Object
	{
		public float length;
		internal List<AnimationEvent> events = new List<AnimationEvent>();

		public AnimationClip(string name, float length) { this.name = name; this.length = length; }

		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public WrapMode wrapMode;
		public float time;
		public float length;
		public AnimationClip clip { get; internal set; }
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		List<string> queue = new List<string>();

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { name = newName, length = clip.length, clip = clip };
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				states.TryGetValue(name, out s);
				return s;
			}
		}

		public bool isPlaying { get { return states.Values.Any(s => s.playing); } }

		public bool IsPlaying(string name) { return this[name] != null && this[name].playing; }

		public bool Play() { return clip != null && Play(clip.name); }

		public bool Play(string animation)
		{
			CrossFade(animation);
			return this[animation] != null;
		}

		public void CrossFade(string animation) { CrossFade(animation, 0.3f, PlayMode.StopSameLayer); }
		public void CrossFade(string animation, float fadeLength) { CrossFade(animation, fadeLength, PlayMode.StopSameLayer); }

		/// <summary>Plays the clip, stopping the others; a clip already playing goes on where it is.</summary>
		public void CrossFade(string animation, float fadeLength, PlayMode mode)
		{
			AnimationState s = this[animation];
			if (s == null) return;
			foreach (AnimationState other in states.Values) if (other != s) Halt(other);
			if (mode == PlayMode.StopAll) queue.Clear();
			Begin(s);
		}

		/// <summary>PlayNow starts the clip afresh at once; CompleteOthers waits until nothing plays.</summary>
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queueMode)
		{
			AnimationState s = this[animation];
			if (s == null) return null;
			if (queueMode == QueueMode.PlayNow)
			{
				foreach (AnimationState other in states.Values) Halt(other);
				Begin(s);
			}
			else if (isPlaying) queue.Add(animation);
			else Begin(s);
			return s;
		}

		public void Stop()
		{
			foreach (AnimationState s in states.Values) Halt(s);
			queue.Clear();
		}

		static void Halt(AnimationState s)
		{
			s.playing = false;
			s.time = 0;
		}

		void Begin(AnimationState s)
		{
			if (s.playing) return;
			s.playing = true;
			Engine.AddLog("clip " + s.name + " (" + name + ")");
		}

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Values.Where(s => s.playing).ToList())
			{
				float from = s.time;
				s.time += dt * s.speed;
				Passed(s, from, s.time);
				if (s.wrapMode == WrapMode.Loop)
				{
					if (s.length > 0) s.time = ((s.time % s.length) + s.length) % s.length;
				}
				else if (s.speed >= 0 ? s.time >= s.length : s.time <= 0) Halt(s);
			}
			if (isPlaying || queue.Count == 0) return;
			AnimationState next = this[queue[0]];
			queue.RemoveAt(0);
			Begin(next);
		}

		/// <summary>Sends each event of the clip whose time lies from the one time up to the other to the object's scripts; a looping clip passes them again each round.</summary>
		void Passed(AnimationState s, float from, float to)
		{
			if (s.length <= 0) return;
			float low = Math.Min(from, to), high = Math.Max(from, to);
			bool loop = s.wrapMode == WrapMode.Loop;
			for (float round = loop ? (float)Math.Floor(low / s.length) * s.length : 0; round <= (loop ? high : 0); round += s.length)
			{
				foreach (AnimationEvent e in s.clip.events)
				{
					if (round + e.time >= low && round + e.time < high) Engine.SendMessage(gameObject, e.functionName);
				}
			}
		}

		internal override Component CloneFor(GameObject go)
		{
			Animation a = (Animation)base.CloneFor(go);
			a.states = states.ToDictionary(p => p.Key, p => new AnimationState { name = p.Value.name, speed = p.Value.speed, wrapMode = p.Value.wrapMode, length = p.Value.length, clip = p.Value.clip });
			a.queue = new List<string>();
			return a;
		}
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		bool playing;
		float elapsed;

		/// <summary>For the clip's length, unless looping.</summary>
		public bool isPlaying { get { return playing && (loop || (clip != null && elapsed < clip.length)); } }

		public void Play()
		{
			playing = true;
			elapsed = 0;
			Played(clip);
		}

		public void Stop() { playing = false; }

		public void PlayOneShot(AudioClip clip) { Played(clip); }

		void Played(AudioClip c) { Engine.AddLog("sound " + (c == null ? "(none)" : c.name) + " (" + name + ")"); }

		internal void Advance(float dt) { elapsed += dt; }

		internal override Component CloneFor(GameObject go)
		{
			AudioSource a = (AudioSource)base.CloneFor(go);
			a.playing = false;
			return a;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Emit(int count) { Engine.AddLog("particles " + count + " (" + name + ")"); }

		public void Play()
		{
			if (!isPlaying) Engine.AddLog("particles play (" + name + ")");
			isPlaying = true;
		}

		public void Stop() { isPlaying = false; }
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		/// <summary>The screen is blank, so there is nothing to copy.</summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		/// <summary>A real PNG of the texture's size: blank RGB pixels.</summary>
		public byte[] EncodeToPNG()
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, width);
			BigEndian(header, 4, height);
			header[8] = 8;
			header[9] = 2;
			Chunk(png, "IHDR", header);
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + width * 3];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] typed = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			byte[] number = new byte[4];
			BigEndian(number, 0, data.Length);
			s.Write(number, 0, 4);
			s.Write(typed, 0, typed.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in typed)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BigEndian(number, 0, (int)~crc);
			s.Write(number, 0, 4);
		}
	}

	public static class Resources
	{
		/// <summary>The file of that name under Resources/ beside the program: a PNG gives a Texture2D of its size, anything else a Font.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			if (!file.EndsWith(".png", StringComparison.OrdinalIgnoreCase)) return new Font { name = path };
			byte[] head = new byte[24];
			using (FileStream f = File.OpenRead(file)) f.ReadExactly(head, 0, head.Length);
			int w = head[16] << 24 | head[17] << 16 | head[18] << 8 | head[19];
			int h = head[20] << 24 | head[21] << 16 | head[22] << 8 | head[23];
			return new Texture2D(w, h) { name = path };
		}
	}

	public static class Application
	{
		static string dataPath;

		public static SystemLanguage systemLanguage { get; set; }

		/// <summary>A writable folder; the host may point it elsewhere.</summary>
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; }
		}

		static Application() { Reset(); }

		internal static void Reset()
		{
			systemLanguage = SystemLanguage.German;
			dataPath = Path.Combine(Path.GetTempPath(), "book-persistent");
		}

		/// <summary>Only records the address.</summary>
		public static void OpenURL(string url) { Engine.AddLog("url " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}
}
