// Stand-in for Prime31's Etcetera plugin for Android (alerts, toasts, progress dialogs, the gallery):
// each call adds a line to the host log; an alert stays open until the host presses one of its
// buttons, which raises alertButtonClickedEvent with that button's label.
using System;
using System.IO;
using UnityEngine;

public static class EtceteraAndroid
{
	static string[] openAlertButtons;

	internal static void Reset()
	{
		openAlertButtons = null;
		EtceteraAndroidManager.Reset();
	}

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		openAlertButtons = new[] { positiveButton, negativeButton };
		Engine.AddLog("alert " + title + ": " + message + " [" + positiveButton + " | " + negativeButton + "]");
	}

	/// <summary>The host: presses the button of the open alert with this label; false when there is none.</summary>
	public static bool pressAlertButton(string label)
	{
		if (openAlertButtons == null || Array.IndexOf(openAlertButtons, label) < 0) return false;
		openAlertButtons = null;
		EtceteraAndroidManager.Raise(label);
		return true;
	}

	public static void showToast(string text, bool useShortDuration) { Engine.AddLog("toast " + text); }

	public static void showProgressDialog(string title, string message) { Engine.AddLog("progress " + title + ": " + message); }

	public static void hideProgressDialog() { Engine.AddLog("progress hidden"); }

	/// <summary>Copies the file into a Gallery folder under persistentDataPath.</summary>
	public static void saveImageToGallery(string pathToPhoto, string title)
	{
		string gallery = Path.Combine(Application.persistentDataPath, "Gallery");
		Directory.CreateDirectory(gallery);
		string target = Path.Combine(gallery, title);
		File.Copy(pathToPhoto, target, true);
		Engine.AddLog("gallery " + target);
	}
}

public static class EtceteraAndroidManager
{
	public static event Action<string> alertButtonClickedEvent;

	internal static void Raise(string label)
	{
		if (alertButtonClickedEvent != null) alertButtonClickedEvent(label);
	}

	internal static void Reset() { alertButtonClickedEvent = null; }
}
