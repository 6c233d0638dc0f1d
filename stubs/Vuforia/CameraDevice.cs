// Stand-in for Vuforia's camera device: there is no camera here, so the focus mode is only kept.
namespace Vuforia
{
	public class CameraDevice
	{
		public enum FocusMode { FOCUS_MODE_NORMAL, FOCUS_MODE_TRIGGERAUTO, FOCUS_MODE_CONTINUOUSAUTO, FOCUS_MODE_INFINITY, FOCUS_MODE_MACRO }

		static readonly CameraDevice instance = new CameraDevice();
		FocusMode mode;

		public static CameraDevice Instance { get { return instance; } }

		public bool SetFocusMode(FocusMode mode)
		{
			this.mode = mode;
			return true;
		}
	}
}
