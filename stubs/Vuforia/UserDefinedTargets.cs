// Stand-in for Vuforia's user-defined-target builder, image tracker and data sets: the host plays the
// camera (it sets the frame quality and reports the built target found); building a target hands a
// trackable source of that name to the handlers, and the data set makes a copy of the template carry it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public interface IUserDefinedTargetEventHandler
{
	void OnInitialized();
	void OnFrameQualityChanged(ImageTargetBuilder.FrameQuality frameQuality);
	void OnNewTrackableSource(TrackableSource trackableSource);
}

public class ImageTargetBuilder
{
	public enum FrameQuality { FRAME_QUALITY_NONE, FRAME_QUALITY_LOW, FRAME_QUALITY_MEDIUM, FRAME_QUALITY_HIGH }
}

public class TrackableSource
{
	internal readonly string name;

	internal TrackableSource(string name) { this.name = name; }
}

public class UserDefinedTargetBuildingBehaviour : MonoBehaviour
{
	readonly List<IUserDefinedTargetEventHandler> handlers = new List<IUserDefinedTargetEventHandler>();
	bool scanning;

	public void RegisterEventHandler(IUserDefinedTargetEventHandler handler)
	{
		handlers.Add(handler);
		handler.OnInitialized();
	}

	public void StartScanning() { scanning = true; }
	public void StopScanning() { scanning = false; }

	/// <summary>The host: the quality of the camera frame, told to the handlers while scanning.</summary>
	public void SetFrameQuality(ImageTargetBuilder.FrameQuality quality)
	{
		if (!scanning) return;
		foreach (IUserDefinedTargetEventHandler h in handlers) h.OnFrameQualityChanged(quality);
	}

	public void BuildNewTarget(string targetName, float sceenSizeWidth)
	{
		foreach (IUserDefinedTargetEventHandler h in handlers) h.OnNewTrackableSource(new TrackableSource(targetName));
	}
}

public class TrackerManager
{
	static TrackerManager instance = new TrackerManager();
	readonly ImageTracker imageTracker = new ImageTracker();

	public static TrackerManager Instance { get { return instance; } }

	public T GetTracker<T>() where T : ImageTracker { return (T)imageTracker; }

	internal static void Reset() { instance = new TrackerManager(); }
}

public class ImageTracker
{
	readonly List<DataSet> active = new List<DataSet>();

	public DataSet CreateDataSet() { return new DataSet(); }
	public bool ActivateDataSet(DataSet dataSet) { active.Add(dataSet); return true; }
	public bool DeactivateDataSet(DataSet dataSet) { return active.Remove(dataSet); }
}

public class DataSet
{
	const int TrackableLimit = 5;

	sealed class BuiltTarget : ImageTarget
	{
		internal ImageTargetBehaviour behaviour;
		public string Name { get { return behaviour.TrackableName; } }
	}

	readonly List<BuiltTarget> trackables = new List<BuiltTarget>();

	public bool HasReachedTrackableLimit() { return trackables.Count >= TrackableLimit; }

	public IEnumerable<Trackable> GetTrackables() { return trackables.Cast<Trackable>().ToList(); }

	/// <summary>The copy's image target takes the source's name, so the camera can report it found.</summary>
	public ImageTargetBehaviour CreateTrackable(TrackableSource trackableSource, GameObject gameObject)
	{
		ImageTargetBehaviour behaviour = gameObject.GetComponent<ImageTargetBehaviour>();
		behaviour.mTrackableName = trackableSource.name;
		trackables.Add(new BuiltTarget { behaviour = behaviour });
		return behaviour;
	}

	public bool Destroy(Trackable trackable, bool destroyGameObject)
	{
		BuiltTarget target = trackable as BuiltTarget;
		if (target == null || !trackables.Remove(target)) return false;
		if (destroyGameObject) Object.Destroy(target.behaviour.gameObject);
		return true;
	}
}
