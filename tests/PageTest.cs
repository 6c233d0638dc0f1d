using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Builds a page with the example's scene builder and plays it as the phone does.</summary>
	public abstract class PageTest : IDisposable
	{
		protected Scene scene;
		readonly StringWriter errors = new StringWriter();

		protected PageTest() { Console.SetError(errors); }

		/// <summary>No script threw while the test played.</summary>
		public void Dispose() { Assert.DoesNotContain("Exception in", errors.ToString()); }

		protected void Open(string page, bool found)
		{
			scene = Scenes.Build(page);
			Engine.Step();
			if (found) Phone.Found(scene);
		}

		protected static string T(string key) { return LocalizationText.GetText(key); }
		protected static bool Shows(string text) { return GUI.Drawn.Any(r => r.text == text); }
		protected static bool Logged(string line) { return Engine.HostLog.Contains(line); }
		protected static int Count(string line) { return Engine.HostLog.Count(l => l == line); }
		protected static List<GameObject> All(string name) { return Engine.Live().Where(g => g.name == name).ToList(); }
		protected static GameObject Get(string name) { return All(name).First(); }
		protected static bool Visible(string name) { return All(name).Any(g => g.renderer.enabled); }

		protected static void TapOn(GameObject go)
		{
			Vector2 p = Phone.ScreenPoint(go.transform.position);
			Phone.Tap(p.x, p.y);
		}

		protected static void TapOn(string name) { TapOn(Get(name)); }

		/// <summary>Taps the middle of what the GUI drew last with this text or texture name.</summary>
		protected static void Press(string text)
		{
			Rect r = GUI.Drawn.Last(d => d.text == text).rect;
			Phone.Tap(r.x + r.width / 2, Screen.height - (r.y + r.height / 2));
		}

		/// <summary>The frame texture of that size was drawn last in a rect of its own shape, within the screen's width.</summary>
		protected static void FrameFits(string texture, float width, float height)
		{
			Rect r = GUI.Drawn.Last(d => d.text == texture).rect;
			Assert.Equal(width / height, r.width / r.height, 3);
			Assert.InRange(r.x, 0, Screen.width - r.width);
		}

		protected static void DragOnto(GameObject from, GameObject to)
		{
			Vector2 a = Phone.ScreenPoint(from.transform.position), b = Phone.ScreenPoint(to.transform.position);
			Phone.Drag(a.x, a.y, b.x, b.y);
		}
	}
}
