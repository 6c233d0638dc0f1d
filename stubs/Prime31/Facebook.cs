// Stand-in for Prime31's Facebook plugin for Android. Nothing goes over the network: logging in makes
// the session valid, and a post with a valid session writes the image into a Facebook folder under
// persistentDataPath; without one the handler gets an error.
using System;
using System.IO;
using UnityEngine;

public enum FacebookSessionDefaultAudience { None, OnlyMe, Friends, Everyone }

public static class FacebookAndroid
{
	internal static bool sessionValid;

	internal static void Reset() { sessionValid = false; }

	public static void init(bool printDebugOutput) { }

	public static bool isSessionValid() { return sessionValid; }

	public static void loginWithReadPermissions(string[] permissions) { sessionValid = true; }

	public static void reauthorizeWithPublishPermissions(string[] permissions, FacebookSessionDefaultAudience defaultAudience) { }
}

public class Facebook
{
	public static readonly Facebook instance = new Facebook();

	public void postImage(byte[] image, string message, Action<string, object> completionHandler)
	{
		if (!FacebookAndroid.sessionValid)
		{
			completionHandler("no valid session", null);
			return;
		}
		string folder = Path.Combine(Application.persistentDataPath, "Facebook");
		Directory.CreateDirectory(folder);
		string file = Path.Combine(folder, DateTime.Now.ToString("HHmmssfff") + ".png");
		File.WriteAllBytes(file, image);
		Engine.AddLog("post " + message + " " + file);
		completionHandler(null, file);
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj) { Debug.Log(obj); }
	}
}
