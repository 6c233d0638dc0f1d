/*
 * Tests for the book's AR pages, run against a simulated phone and engine. Each test opens a page,
 * drives it with tracking reports, taps, moves, presses and waits, then checks what is visible,
 * what is playing, and what `Engine.HostLog` recorded. Some tests change process-wide values such
 * as `Application.persistentDataPath`, `Application.systemLanguage` and the console streams.
 */
using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The rules the jobs rest on, the scripts' public calls, and the host's error paths.</summary>
	public class RulesTests : PageTest
	{
		/// <summary>
		/// Each row pairs a page with content it should show. Only DETECTED and TRACKED show that
		/// content. EXTENDED_TRACKED and NOT_FOUND hide it, and NOT_FOUND also stops the target's
		/// audio.
		/// </summary>
		[Theory]
		[InlineData("Zirkus", "Zirkuszelt")]
		[InlineData("Begruessung", "Lilli")]
		[InlineData("Manege", "Box")]
		[InlineData("Glaeser", "Tisch")]
		[InlineData("Ballon", "Ballon_1")]
		[InlineData("Ausbruch", "Einhorn")]
		[InlineData("Sternensuche", "Einhorn")]
		[InlineData("Instrumente", "Frosch")]
		[InlineData("FindeCindyClara", "Bild")]
		[InlineData("Einleger", "Valrinex")]
		[InlineData("Puzzle", "Valrinex")]
		[InlineData("Abschied", "Valrinex")]
		public void OnlyDetectedAndTrackedShowThePageAndTheTargetStaysTracked(string page, string content)
		{
			Open(page, false);
			Assert.False(Visible(content));
			Phone.Report(scene, null, TrackableBehaviour.Status.DETECTED);
			Assert.True(Visible(content));
			Assert.True(scene.target.audio.isPlaying);
			Phone.Report(scene, null, TrackableBehaviour.Status.EXTENDED_TRACKED);
			Assert.False(Visible(content));
			// EXTENDED_TRACKED must hide the content while leaving every tracking behaviour on the
			// target enabled, so that the TRACKED report on the next step can show it again.
			Assert.All(scene.target.GetComponents<MonoBehaviour>().Where(b => b is ImageTargetBehaviour || b is DefaultHandler || b is BegruessungTrackableEventHAndler
				|| b is SternensucheTrackableEventHandler || b is AusbruchTrackableEventhandler), b => Assert.True(b.enabled));
			Phone.Report(scene, null, TrackableBehaviour.Status.TRACKED);
			Assert.True(Visible(content));
			Phone.Report(scene, null, TrackableBehaviour.Status.NOT_FOUND);
			Assert.False(Visible(content));
			Assert.False(scene.target.audio.isPlaying);
		}

		/// <summary>
		/// After three seconds of being found, no help icon shows. Once the page is lost, 2.2
		/// seconds (just past two) brings the icon, and finding the page again removes it at once.
		/// </summary>
		[Fact]
		public void HelpIconComesOnlyAfterTwoSecondsWithoutAPage()
		{
			Open("Ballon", false);
			Phone.Wait(1);
			Phone.Found(scene);
			Phone.Wait(3);
			Assert.False(Shows("hilfe_icon"));
			Phone.Lost(scene);
			Phone.Wait(2.2f);
			Assert.True(Shows("hilfe_icon"));
			Phone.Found(scene);
			Assert.False(Shows("hilfe_icon"));
		}

		/// <summary>
		/// The page is lost two seconds after opening, inside the three-second window. Even after
		/// four more seconds, neither the curtain clip nor the end text may appear.
		/// </summary>
		[Fact]
		public void AbschiedCurtainStaysOpenWhenThePageIsLostWithinThreeSeconds()
		{
			Open("Abschied", true);
			Phone.Wait(2);
			Phone.Lost(scene);
			Phone.Wait(4);
			Assert.False(Logged("clip Auf (Vorhang)"));
			Assert.False(Shows(T("ende")));
		}

		[Fact]
		public void StarIsCountedOnceWhileTheUnicornStandsOnIt()
		{
			Open("Sternensuche", true);
			TapOn("Einhorn");
			Vector3 start = Get("Einhorn").transform.position;
			Vector3 star = All("SternModell").First(s => s.renderer.enabled).transform.position;
			// Stepping onto the same star, off it, and back on must give exactly one star sound,
			// with five stars still shown afterwards.
			Phone.Move("Einhorn", star.x, star.y, star.z);
			Phone.Move("Einhorn", start.x, start.y, start.z);
			Phone.Move("Einhorn", star.x, star.y, star.z);
			Phone.Wait(0.2f);
			Assert.Equal(1, Count("sound sternsound (SternModell)"));
			Assert.Equal(5, All("SternModell").Count(s => s.renderer.enabled));
		}

		[Fact]
		public void UnicornIgnoresTouchesWhileTheScreenshotButtonIsHeldAndMovesAfter()
		{
			Open("Sternensuche", true);
			TapOn("Einhorn");
			Transform einhorn = Get("Einhorn").transform;
			// While the screenshot button is held, a tap must neither move the unicorn nor start
			// its animation.
			Press("screenshot_button");
			Vector3 held = einhorn.position;
			Phone.Tap(600, 300);
			Assert.Equal(held, einhorn.position);
			Assert.False(einhorn.GetComponent<Animation>().isPlaying);
			Phone.Wait(1);
			Phone.Tap(600, 300);
			Phone.Wait(2.5f);
			// The tap point maps to world space by subtracting the screen centre (384, 512). So
			// (600, 300) becomes x = 216, z = -212, and the unicorn must end within 0.01 of that
			// point.
			Assert.True(Vector3.Distance(new Vector3(600 - 384, 0, 300 - 512), einhorn.position) < 0.01f);
		}

		[Fact]
		public void SharingStartsWithTheAlertsOwnYesInEnglishAndNotWithNo()
		{
			Open("Zirkus", true);
			// A random folder under the temp path gives each run its own place to save the
			// screenshot.
			Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "book-tests", Path.GetRandomFileName());
			Phone.Language(SystemLanguage.English);
			Phone.Tap(100, 100);
			Press("screenshot_button");
			Phone.Wait(5.1f);
			Press("Ja");
			// The alert text is localized, and its buttons are the English "Yes" and "No" rather
			// than the page's own "Ja" button. Answering "No" must log no progress and no post.
			Assert.True(Logged("alert Facebook: " + T("posten") + " [Yes | No]"));
			Assert.True(Phone.Alert("No"));
			Phone.Wait(7);
			Assert.DoesNotContain(Engine.HostLog, l => l.StartsWith("progress") || l.StartsWith("post "));
			Press("Ja");
			Assert.True(Phone.Alert("Yes"));
			Phone.Wait(7);
			Assert.True(Logged("toast Logging in to Facebook..."));
			Assert.Contains(Engine.HostLog, l => l.StartsWith("post "));
		}

		[Fact]
		public void LillisTricksPlayAtDoubleSpeedOnlyWhileSheIsVisible()
		{
			Open("Manege", true);
			Lillibehavior lilli = Get("Lilli").GetComponent<Lillibehavior>();
			Func<System.Collections.IEnumerator>[] tricks = { lilli.playTrick1, lilli.playTrick2, lilli.playTrick3 };
			for (int i = 0; i < tricks.Length; i++)
			{
				// Each trick coroutine needs one engine step before its clip "trick1", "trick2" or
				// "trick3" is playing, at speed 2.
				lilli.StartCoroutine(tricks[i]());
				Engine.Step();
				Assert.True(lilli.animation.IsPlaying("trick" + (i + 1)));
				Assert.Equal(2f, lilli.animation["trick" + (i + 1)].speed);
			}
			// Once the page is lost, starting trick1 must not play its clip.
			Phone.Lost(scene);
			lilli.StartCoroutine(lilli.playTrick1());
			Engine.Step();
			Assert.False(lilli.animation.IsPlaying("trick1"));
		}

		[Fact]
		public void UnicornWalkSoundPlaysOnceAtATimeWhileItIsVisible()
		{
			Open("Sternensuche", true);
			GameObject einhorn = Get("Einhorn");
			// A ten-second clip means the first hoof sound runs until about second ten. At that
			// point only the hidden renderer keeps the walk3 animation from playing a second
			// sound.
			einhorn.audio.clip.length = 10;
			Phone.Tap(384, 500);
			Phone.Wait(3);
			Assert.Equal(1, Count("sound hufe (Einhorn)"));
			Phone.Wait(8);
			einhorn.renderer.enabled = false;
			einhorn.animation.Play("walk3");
			Phone.Wait(2);
			Assert.True(einhorn.animation.IsPlaying("walk3"));
			Assert.Equal(1, Count("sound hufe (Einhorn)"));
		}

		[Fact]
		public void VorhangOpensStaysStillAndCloses()
		{
			Engine.Reset();
			Vorhang vorhang = new GameObject("Vorhangsteuerung").AddComponent<Vorhang>();
			vorhang.vorhang = new GameObject("Vorhang");
			Animation clips = vorhang.vorhang.AddComponent<Animation>();
			foreach (string name in new[] { "open", "still", "close" }) clips.AddClip(new AnimationClip(name, 1f), name);
			// Before any call, the first step already plays "close". openCurtain switches to
			// "open", and 1.1 seconds (longer than the 1-second clips) moves it on to "still".
			Engine.Step();
			Assert.True(clips.IsPlaying("close"));
			vorhang.openCurtain();
			Engine.Step();
			Assert.True(clips.IsPlaying("open"));
			Engine.Run(1.1f);
			Assert.True(clips.IsPlaying("still"));
			vorhang.closeCurtain();
			Engine.Step();
			Assert.True(clips.IsPlaying("close"));
		}

		[Fact]
		public void LocalizationTextFollowsTheSystemLanguage()
		{
			Engine.Reset();
			// German is the default. After the language switches to English, known keys are
			// translated, an empty key gives an empty string, and an unknown key comes back
			// unchanged.
			Assert.Equal("Ja", T("ja"));
			Assert.Equal("Weiter", T("weiter"));
			Application.systemLanguage = SystemLanguage.English;
			Assert.Equal("Yes", T("ja"));
			Assert.Equal("Next", T("weiter"));
			Assert.Equal("", T(""));
			Assert.Equal("kein_text", T("kein_text"));
		}

		[Fact]
		public void HostRejectsUnknownPagesAndGoesOnAfterBadCommands()
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				// An unknown page makes Main return 2 and print the pages it does know, among them
				// "Kofferpacken". The scripted input then mixes bad commands with good ones, and
				// Main must report each error, carry on, and return 0.
				Assert.Equal(2, Program.Main(new[] { "Nirgendwo" }));
				Assert.Contains("Kofferpacken", output.ToString());
				Console.SetIn(new StringReader("springen\nmove Niemand 1 2 3\nalert Ja\ntap 1\nfound\nlook\n"));
				Assert.Equal(0, Program.Main(new[] { "Zirkus" }));
			}
			finally
			{
				// The console writer is put back even when an assert fails, so later output does
				// not go into this test's StringWriter.
				Console.SetOut(console);
			}
			string text = output.ToString();
			Assert.Contains("unknown command springen", text);
			Assert.Contains("no object Niemand", text);
			Assert.Contains("no alert button Ja", text);
			Assert.Contains("bad arguments for tap", text);
			Assert.Contains("log: sound music (Zirkus)", text);
			// "look" shows the tent at the origin, which is the screen centre 384 512.
			Assert.Contains("Zirkuszelt at (0.0, 0.0, 0.0), tap 384 512", text);
		}
	}
}
