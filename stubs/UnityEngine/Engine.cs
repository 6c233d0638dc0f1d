// Stand-in for the Unity player loop: one static stepper that the host calls, running frames of a
// fixed 1/30 s (Awake, OnEnable and Start once, FixedUpdate and the physics step, Update, coroutines
// and Invoke timers, animation and audio time, OnPostRender on the camera's object, OnGUI), the one
// host log, Instantiate and Destroy, and the host's reset.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int frame;
		static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Each sound played, clip started, particle burst, URL, toast, alert, saved file and post adds a line.</summary>
		public static readonly List<string> HostLog = new List<string>();

		internal sealed class InvokeTimer
		{
			internal readonly string method;
			internal float time;
			internal readonly float rate;
			internal InvokeTimer(string method, float time, float rate) { this.method = method; this.time = time; this.rate = rate; }
		}

		internal static void AddLog(string line) { HostLog.Add(line); }

		/// <summary>Clears the scene, input, time, the log and the plugins' state.</summary>
		public static void Reset()
		{
			objects.Clear();
			pendingDestroy.Clear();
			HostLog.Clear();
			frame = 0;
			Time.time = 0;
			Time.deltaTime = FrameTime;
			Random.seed = 1;
			Input.Reset();
			Screen.SetResolution(768, 1024, true);
			GUI.Reset();
			Physics.Reset();
			Application.Reset();
			global::EtceteraAndroid.Reset();
			global::FacebookAndroid.Reset();
			global::TrackerManager.Reset();
		}

		/// <summary>Takes an object and its children out of the scene: not found, not stepped, until copied.</summary>
		public static void MakePrefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform) MakePrefab(child.gameObject);
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Step();
		}

		public static void Step()
		{
			frame++;
			Time.time = frame * FrameTime;
			Time.deltaTime = FrameTime;
			Input.BeginFrame();
			List<MonoBehaviour> all = Behaviours();
			foreach (MonoBehaviour mb in all)
			{
				if (mb.awoken || !mb.gameObject.activeInHierarchy) continue;
				mb.awoken = true;
				Call(mb, "Awake");
				if (mb.enabled) SetEnabledState(mb, true);
			}
			foreach (MonoBehaviour mb in all) if (Runs(mb)) EnsureStarted(mb);
			Send("FixedUpdate");
			Physics.Step(FrameTime);
			Send("Update");
			foreach (MonoBehaviour mb in Behaviours())
			{
				foreach (Coroutine c in mb.coroutines.ToList()) if (c.Due) c.Advance();
				mb.coroutines.RemoveAll(c => c.done);
				foreach (InvokeTimer t in mb.invokes.ToList())
				{
					if (Time.time < t.time - 1e-4f) continue;
					t.time += t.rate;
					Call(mb, t.method);
				}
			}
			foreach (GameObject go in Live())
			{
				foreach (Animation a in go.GetComponents<Animation>()) a.Advance(FrameTime);
				foreach (AudioSource s in go.GetComponents<AudioSource>()) s.Advance(FrameTime);
			}
			foreach (GameObject go in Live()) if (go.GetComponent<Camera>() != null) Send("OnPostRender", go.GetComponents<MonoBehaviour>());
			GUI.BeginFrame();
			Send("OnGUI");
			for (int i = 0; i < pendingDestroy.Count; i++)
			{
				if (Time.time < pendingDestroy[i].Value - 1e-4f) continue;
				DestroyNow(pendingDestroy[i].Key);
				pendingDestroy.RemoveAt(i--);
			}
		}

		/// <summary>The active objects of the scene, in the order they were made.</summary>
		public static List<GameObject> Live() { return objects.Where(g => g.activeInHierarchy).ToList(); }

		static List<MonoBehaviour> Behaviours() { return Live().SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList(); }

		/// <summary>An object made during a frame (a copy) is awoken and started the next frame.</summary>
		static bool Runs(MonoBehaviour mb) { return mb.awoken && mb.enabled && mb.Alive && mb.gameObject.activeInHierarchy; }

		static void EnsureStarted(MonoBehaviour mb)
		{
			if (mb.started) return;
			mb.started = true;
			Call(mb, "Start");
		}

		static void Send(string method) { Send(method, Behaviours()); }

		static void Send(string method, IEnumerable<MonoBehaviour> behaviours)
		{
			foreach (MonoBehaviour mb in behaviours.ToList())
			{
				if (!Runs(mb)) continue;
				EnsureStarted(mb);
				Call(mb, method);
			}
		}

		/// <summary>Sends a physics message (OnTriggerEnter, OnCollisionEnter) or an animation event to the scripts of an object.</summary>
		internal static void SendMessage(GameObject go, string method, params object[] args)
		{
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) if (Runs(mb)) Call(mb, method, args);
		}

		internal static void SetEnabledState(MonoBehaviour mb, bool on)
		{
			if (mb.onEnableCalled == on) return;
			mb.onEnableCalled = on;
			Call(mb, on ? "OnEnable" : "OnDisable");
		}

		/// <summary>Script methods are found by name, private ones too, and called when they exist.</summary>
		static void Call(MonoBehaviour mb, string name, params object[] args)
		{
			Type type = mb.GetType();
			string key = type.FullName + "." + name + "/" + args.Length;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
				}
				methods[key] = method;
			}
			if (method == null) return;
			try
			{
				method.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine("Exception in " + type.Name + "." + name + ": " + e.InnerException);
			}
		}

		internal static void ScheduleDestroy(Object obj, float at)
		{
			if (obj != null) pendingDestroy.Add(new KeyValuePair<Object, float>(obj, at));
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			// A texture or other asset is only marked destroyed.
			if (!(obj is GameObject) && !(obj is Component)) { obj.destroyed = true; return; }
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is MonoBehaviour) Disable((MonoBehaviour)c);
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			foreach (Transform child in go.transform) DestroyNow(child.gameObject);
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) Disable(mb);
			go.transform.parent = null;
			go.destroyed = true;
			objects.Remove(go);
		}

		static void Disable(MonoBehaviour mb)
		{
			if (mb.gameObject.activeInHierarchy) SetEnabledState(mb, false);
			mb.StopAllCoroutines();
			mb.CancelInvoke();
		}

		/// <summary>Copies an object with its children and components; the copy starts next frame.</summary>
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			// Fields of the copied scripts that point into the copied hierarchy point at the copies.
			foreach (Object c in map.Values)
			{
				if (!(c is MonoBehaviour)) continue;
				for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(c) as Object;
						Object mapped;
						if (value != null && map.TryGetValue(value, out mapped)) f.SetValue(c, mapped);
					}
				}
			}
			return map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.active = source.active;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.rotation = source.transform.rotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1)) map[c] = go.Add(c.CloneFor(go));
			foreach (Transform child in source.transform) Copy(child.gameObject, go.transform, map);
			return go;
		}
	}
}
