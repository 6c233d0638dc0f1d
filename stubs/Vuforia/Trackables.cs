// Stand-in for Vuforia's trackables, as in the Vuforia of the scripts' time (global namespace): the
// printed pages are image targets whose status the camera reports. Here the host calls
// OnTrackerUpdate, the camera's part, and each registered handler hears of every change.
using System.Collections.Generic;
using UnityEngine;

public interface ITrackableEventHandler
{
	void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public interface Trackable
{
	string Name { get; }
}

public interface ImageTarget : Trackable { }

public class TrackableBehaviour : MonoBehaviour
{
	public enum Status { UNKNOWN, UNDEFINED, NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

	public string mTrackableName;
	Status status = Status.UNKNOWN;
	List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

	public string TrackableName { get { return mTrackableName; } }

	public void RegisterTrackableEventHandler(ITrackableEventHandler handler) { handlers.Add(handler); }

	/// <summary>The camera's part: tells each handler the previous and new status when it changes.</summary>
	public void OnTrackerUpdate(Status newStatus)
	{
		Status previous = status;
		if (previous == newStatus) return;
		status = newStatus;
		foreach (ITrackableEventHandler handler in handlers.ToArray()) handler.OnTrackableStateChanged(previous, newStatus);
	}

	internal override Component CloneFor(GameObject go)
	{
		TrackableBehaviour t = (TrackableBehaviour)base.CloneFor(go);
		t.status = Status.UNKNOWN;
		t.handlers = new List<ITrackableEventHandler>();
		return t;
	}
}

public class ImageTargetBehaviour : TrackableBehaviour
{
	public Vector2 size = new Vector2(1, 1);

	public Vector2 GetSize() { return size; }
}

/// <summary>Vuforia's sample handler; the book's scripts use it as a type only.</summary>
public class DefaultTrackableEventHandler : MonoBehaviour { }
