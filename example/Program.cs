/*
 * Takes a page name, builds that page with Scenes.Build and runs one frame, then turns each
 * non-empty stdin line into a Phone call through Run. After the start and after every command,
 * Print writes the host-log lines not yet shown and the GUI records of the last frame. A missing
 * or unknown page returns 2; the end of input returns 0.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Starts one page of the book: builds its scene, runs a first frame, then reads commands, one a
	/// line, and after each prints the new host-log lines and what the GUI drew in the last frame.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Count of Engine.HostLog entries already printed; Print raises it so each entry is shown
		/// once.
		/// </summary>
		static int logged;

		public static int Main(string[] args)
		{
			if (args.Length == 0 || !Scenes.Pages.Contains(args[0]))
			{
				Console.WriteLine("usage: dotnet run --project example -- PAGE");
				Console.WriteLine("pages: " + string.Join(" ", Scenes.Pages));
				return 2;
			}
			Scene scene = Scenes.Build(args[0]);
			logged = 0;
			Engine.Step();
			Console.WriteLine("page " + args[0]);
			Print();
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.Trim().Length == 0) continue;
				Console.WriteLine("> " + line.Trim());
				// Empty entries are dropped, so "tap  10   20" still gives the three words tap, 10
				// and 20.
				string message = Run(scene, line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
				if (message != null) Console.WriteLine(message);
				Print();
			}
			return 0;
		}

		/// <summary>
		/// Invariant culture, so "1.5" parses the same under any machine locale.
		/// </summary>
		static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		/// <summary>Runs one command; a message when it cannot.</summary>
		static string Run(Scene scene, string[] w)
		{
			// The words after the command, rejoined with single spaces; found and lost pass null
			// when there are none, so the page's own target is used.
			string rest = string.Join(" ", w.Skip(1));
			try
			{
				switch (w[0])
				{
					case "found": return Phone.Found(scene, w.Length > 1 ? rest : null) ? null : "no target " + rest;
					case "lost": return Phone.Lost(scene, w.Length > 1 ? rest : null) ? null : "no target " + rest;
					case "tap": Phone.Tap(F(w[1]), F(w[2])); return null;
					case "drag": Phone.Drag(F(w[1]), F(w[2]), F(w[3]), F(w[4])); return null;
					case "wait": Phone.Wait(F(w[1])); return null;
					case "tilt": Phone.Tilt(F(w[1]), F(w[2]), F(w[3])); return null;
					case "move": return Phone.Move(w[1], F(w[2]), F(w[3]), F(w[4])) ? null : "no object " + w[1];
					case "alert": return Phone.Alert(rest) ? null : "no alert button " + rest;
					case "quality":
						ImageTargetBuilder.FrameQuality q;
						// For example "quality high" becomes FRAME_QUALITY_HIGH; the upper-casing
						// is needed because Enum.TryParse in this form matches case-sensitively.
						if (!Enum.TryParse("FRAME_QUALITY_" + rest.ToUpperInvariant(), out q)) return "quality NONE, LOW, MEDIUM or HIGH";
						return Phone.Quality(q) ? null : "no target builder on this page";
					case "screen": Phone.ScreenSize(int.Parse(w[1]), int.Parse(w[2])); return null;
					case "language":
						SystemLanguage language;
						if (!Enum.TryParse(rest, out language)) return "language German or English";
						Phone.Language(language);
						return null;
					case "look": return string.Join(Environment.NewLine, Phone.Look());
					default: return "unknown command " + w[0];
				}
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
			{
				// Too few words surface as IndexOutOfRangeException and unparsable numbers as
				// FormatException; any other exception still propagates out of Run.
				return "bad arguments for " + w[0];
			}
		}

		static void Print()
		{
			// Newlines are escaped so each log entry stays on one output line.
			for (; logged < Engine.HostLog.Count; logged++) Console.WriteLine("  log: " + Engine.HostLog[logged].Replace("\n", "\\n"));
			foreach (GUIRecord r in GUI.Drawn) Console.WriteLine("  gui: " + r);
		}
	}
}
