using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// What the phone does to a built page: the camera reports targets, a finger touches the screen,
	/// time passes, the device is tilted or set up. Each call runs its frames.
	/// </summary>
	public static class Phone
	{
		/// <summary>The camera reports the page's target (or the named one) in this status; false when there is none.</summary>
		public static bool Report(Scene s, string name, TrackableBehaviour.Status status)
		{
			TrackableBehaviour target = Live<TrackableBehaviour>().FirstOrDefault(t => name == null ? t.gameObject == s.target : t.TrackableName == name);
			if (target == null) return false;
			target.OnTrackerUpdate(status);
			Engine.Step();
			return true;
		}

		public static bool Found(Scene s, string name = null) { return Report(s, name, TrackableBehaviour.Status.TRACKED); }

		public static bool Lost(Scene s, string name = null) { return Report(s, name, TrackableBehaviour.Status.NOT_FOUND); }

		static void Frame(TouchPhase phase, Vector2 position, Vector2 delta)
		{
			Input.SetTouches(new Touch(phase, position, delta));
			Engine.Step();
		}

		/// <summary>A finger at the screen point (from the bottom-left): begins one frame, ends the next, then lifts.</summary>
		public static void Tap(float x, float y)
		{
			Frame(TouchPhase.Began, new Vector2(x, y), new Vector2(0, 0));
			Frame(TouchPhase.Ended, new Vector2(x, y), new Vector2(0, 0));
			Engine.Step();
		}

		/// <summary>Begins at the first point, moves in steps of about 20 pixels to the second, ends there.</summary>
		public static void Drag(float x1, float y1, float x2, float y2)
		{
			Frame(TouchPhase.Began, new Vector2(x1, y1), new Vector2(0, 0));
			int steps = Math.Max(5, (int)(Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)) / 20));
			Vector2 last = new Vector2(x1, y1);
			for (int i = 1; i <= steps; i++)
			{
				Vector2 p = new Vector2(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps);
				Frame(TouchPhase.Moved, p, new Vector2(p.x - last.x, p.y - last.y));
				last = p;
			}
			Frame(TouchPhase.Ended, last, new Vector2(0, 0));
			Engine.Step();
		}

		public static void Wait(float seconds) { Engine.Run(seconds); }

		public static void Tilt(float x, float y, float z)
		{
			Input.gyro.gravity = new Vector3(x, y, z);
			Engine.Step();
		}

		/// <summary>Places an object, as an animation curve would; false when no active object has that name.</summary>
		public static bool Move(string name, float x, float y, float z)
		{
			GameObject go = GameObject.Find(name);
			if (go == null) return false;
			go.transform.position = new Vector3(x, y, z);
			Engine.Step();
			return true;
		}

		/// <summary>Presses a button of the open alert; false when it has none of that label.</summary>
		public static bool Alert(string label)
		{
			bool pressed = EtceteraAndroid.pressAlertButton(label);
			Engine.Step();
			return pressed;
		}

		/// <summary>The quality of the camera frame for the target builder; false on a page without one.</summary>
		public static bool Quality(ImageTargetBuilder.FrameQuality quality)
		{
			UserDefinedTargetBuildingBehaviour builder = Live<UserDefinedTargetBuildingBehaviour>().FirstOrDefault();
			if (builder == null) return false;
			builder.SetFrameQuality(quality);
			Engine.Step();
			return true;
		}

		public static void ScreenSize(int width, int height)
		{
			Screen.SetResolution(width, height, true);
			Engine.Step();
		}

		public static void Language(SystemLanguage language)
		{
			Application.systemLanguage = language;
			Engine.Step();
		}

		/// <summary>Where a finger must touch to point the camera's ray at a world point.</summary>
		public static Vector2 ScreenPoint(Vector3 world)
		{
			Transform cam = Camera.main.transform;
			Vector3 f = cam.forward;
			Vector3 origin = world - f * ((cam.position.y - world.y) / -f.y);
			return new Vector2(origin.x - cam.position.x + Screen.width / 2f, origin.z - cam.position.z + Screen.height / 2f);
		}

		/// <summary>Objects whose renderer is on, with their positions and the screen point over them.</summary>
		public static List<string> Look()
		{
			return Live<Renderer>().Where(r => r.enabled).Select(r =>
			{
				Vector2 p = ScreenPoint(r.transform.position);
				return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} at {1}, tap {2:0} {3:0}", r.name, r.transform.position, p.x, p.y);
			}).ToList();
		}

		static IEnumerable<T> Live<T>() where T : Component
		{
			return Engine.Live().SelectMany(g => g.GetComponents<T>());
		}
	}
}
