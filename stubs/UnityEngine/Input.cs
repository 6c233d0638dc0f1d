// Stand-in for Unity 4's Input, Screen and Time: the host sets the touches of the coming frame, the
// gyro's gravity, the device orientation and the screen size; time runs in the engine's fixed frames.
namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	/// <summary>Position in pixels from the bottom-left of the screen.</summary>
	public struct Touch
	{
		public Touch(TouchPhase phase, Vector2 position, Vector2 deltaPosition) : this()
		{
			this.phase = phase;
			this.position = position;
			this.deltaPosition = deltaPosition;
		}

		public TouchPhase phase { get; private set; }
		public Vector2 position { get; private set; }
		public Vector2 deltaPosition { get; private set; }
	}

	public class Gyroscope
	{
		public Vector3 gravity;
	}

	public static class Input
	{
		static Touch[] current = new Touch[0];
		static Touch[] coming;

		public static Gyroscope gyro { get; private set; }
		public static DeviceOrientation deviceOrientation { get; set; }
		public static Vector3 mousePosition { get; private set; }

		static Input() { Reset(); }

		internal static void Reset()
		{
			current = new Touch[0];
			coming = null;
			gyro = new Gyroscope();
			deviceOrientation = DeviceOrientation.Portrait;
			mousePosition = Vector3.zero;
		}

		/// <summary>The host: the touches of the coming frame only.</summary>
		public static void SetTouches(params Touch[] touches) { coming = touches; }

		internal static void BeginFrame()
		{
			current = coming ?? new Touch[0];
			coming = null;
			if (GetMouseButtonDown(0)) mousePosition = current[0].position;
		}

		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int index) { return current[index]; }

		/// <summary>A touch that begins is also the left mouse button going down.</summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && current.Length > 0 && current[0].phase == TouchPhase.Began; }
	}

	public struct Resolution
	{
		public int width;
		public int height;
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static ScreenOrientation orientation { get; set; }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }

		static Screen() { SetResolution(768, 1024, true); }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}
}
