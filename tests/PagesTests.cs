/*
 * Each test builds one page with Open, then plays it through Phone: taps, drags, waits, moving the
 * horn, frame quality and found or lost reports. It then checks three things: what the GUI drew
 * (Shows, Press, FrameFits), the lines the host logged (Logged, Count, or HostLog sliced from a
 * saved index), and the state of named objects. Many tests first dismiss the page's instruction
 * panel with Phone.Tap(100, 100), and most finish with a tap that resets the page. The engine
 * state is static, so the tests run one at a time. Dispose fails any test during which a script
 * wrote "Exception in" to the error stream.
 */
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>One test a job: each page played from its scene as the phone plays it.</summary>
	public class PagesTests : PageTest
	{
		[Fact]
		public void BegruessungGreetsBehindTheCurtainAndHidesItAllWhenLost()
		{
			// With found false the page is built and stepped one frame but not reported found, so
			// the instruction can be shown and tapped away before the target appears.
			Open("Begruessung", false);
			Assert.True(Shows(T("instruktion")));
			Phone.Tap(100, 100);
			Assert.False(Shows(T("instruktion")));
			Phone.Found(scene);
			Assert.True(Logged("clip Auf (Vorhang)"));
			Assert.True(Logged("sound music (Begruessung)"));
			Assert.True(Shows(T("hallo")));
			Assert.True(Get("Lilli").animation.IsPlaying("begruessung_idle1"));
			Assert.True(Visible("Vorhang") && Visible("Lilli"));
			// Losing the target must clear the greeting, hide both curtain and Lilli, and stop the
			// target's audio, all from one Lost call.
			Phone.Lost(scene);
			Assert.False(Shows(T("hallo")));
			Assert.False(Visible("Vorhang") || Visible("Lilli"));
			Assert.False(scene.target.audio.isPlaying);
		}

		[Fact]
		public void HelpIconShowsTwoSecondsAfterNoPageAndOpensTheHelpText()
		{
			Open("Zirkus", false);
			// The two waits bracket the two-second mark: at 1.8 s the icon is still absent, at 2.2
			// s it is drawn.
			Phone.Wait(1.8f);
			Assert.False(Shows("hilfe_icon"));
			Phone.Wait(0.4f);
			Assert.True(Shows("hilfe_icon"));
			Press("hilfe_icon");
			Assert.True(Shows(T("helpcontent")));
			// The help frame is landscape, 926 by 605, while the panel pages check a portrait 605
			// by 926 frame. FrameFits compares only the ratio and the horizontal fit.
			FrameFits("Valrinex_interface_0004_Screen_breiter", 926, 605);
			Phone.Tap(100, 100);
			Assert.False(Shows(T("helpcontent")));
		}

		[Fact]
		public void ManegeButtonsAndTheBoxPlayLillisTricks()
		{
			Open("Manege", true);
			Assert.True(Shows(T("kunststuecke")));
			Phone.Tap(100, 100);
			Assert.False(Shows(T("kunststuecke")));
			Animation lilli = Get("Lilli").animation;
			Press(T("fliegen"));
			Assert.True(lilli.IsPlaying("trick3"));
			Press(T("schwan"));
			Assert.True(lilli.IsPlaying("trick2"));
			Press(T("hinhocken"));
			Assert.True(lilli.IsPlaying("trick1"));
			// Three presses give three tricks, and each is expected to log exactly one tricksound
			// line.
			Assert.Equal(3, Count("sound tricksound (Manege)"));
			Phone.Wait(2.1f);
			// Keeping the log length lets the next assertion look only at lines written after the
			// tap on the box.
			int before = Engine.HostLog.Count;
			TapOn("Box");
			Assert.Contains(Engine.HostLog.Skip(before), l => l.StartsWith("clip trick"));
			Phone.Wait(5);
			Assert.True(Get("Box").animation.IsPlaying("Take 001"));
		}

		[Fact]
		public void KofferpackenPacksEachThingIntoItsPlaceAndPutsThemBack()
		{
			Open("Kofferpacken", true);
			Assert.True(Shows(T("chaos")));
			GameObject[] cubes = All("Cube").ToArray();
			Vector3[] start = cubes.Select(c => c.transform.position).ToArray();
			// After the drag with index i, placeholders 1 to i + 1 are visible and the rest
			// hidden. With i = 0 only Platzhalter1 shows, with i = 5 all six do. So the order of
			// All("Cube") must match the placeholder numbering.
			for (int i = 0; i < cubes.Length; i++)
			{
				DragOnto(cubes[i], Get("Koffer"));
				Assert.False(cubes[i].renderer.enabled);
				// ball, Koffer_Hut, Koffer_Keule, Koffer_Spitzhut, Koffer_Spitzhut2, Koffer_Zylinder: Platzhalter1 to 6.
				for (int p = 1; p <= 6; p++) Assert.Equal(p <= i + 1, Visible("Platzhalter" + p));
			}
			// Six drags, so exactly one koffer sound per packed thing.
			Assert.Equal(6, Count("sound koffer (Koffer)"));
			Assert.True(Shows(T("sachen_gepackt")));
			Assert.True(Shows("Gewonnen"));
			// The tap after winning must put every cube back to its start position, enable its
			// renderer and collider again, and hide all six placeholders.
			Phone.Tap(100, 100);
			Assert.False(Shows(T("sachen_gepackt")));
			Assert.Equal(start, cubes.Select(c => c.transform.position).ToArray());
			Assert.All(cubes, c => Assert.True(c.renderer.enabled && c.collider.enabled));
			for (int p = 1; p <= 6; p++) Assert.False(Visible("Platzhalter" + p));
		}

		[Fact]
		public void GlaeserFlyOffTheTableAndBreakOnTheFloor()
		{
			Open("Glaeser", true);
			Assert.True(Shows(T("glaeser")));
			Phone.Tap(100, 100);
			foreach (GameObject glas in All("Glas"))
			{
				TapOn(glas);
				// Three seconds per glass gives it time to fall and break, which hides its
				// renderer and logs the glasbruch sound from Boden.
				Phone.Wait(3);
				Assert.False(glas.renderer.enabled);
			}
			Assert.Equal(3, Count("sound glasberuehrung (Glaeser)"));
			Assert.Equal(3, Count("sound glasbruch (Boden)"));
			Assert.True(Shows(T("limonade")));
			Phone.Tap(100, 100);
			// After the reset every glass shows again within one unit of its parent's position.
			Assert.All(All("Glas"), g => Assert.True(g.renderer.enabled && Vector3.Distance(g.transform.position, g.transform.parent.position) < 1));
			TapOn("Glas");
			Phone.Wait(3);
			// Pressing nochmal right after a glass is broken must also bring all glasses back.
			Press("nochmal");
			Assert.All(All("Glas"), g => Assert.True(g.renderer.enabled));
			// A tilt of y = -2 is expected to set gravity to exactly (0, -100, 0).
			Phone.Tilt(0, -2, 0);
			Assert.Equal(new Vector3(0, -100, 0), Physics.gravity);
		}

		[Fact]
		public void BallonsPopAndComeBack()
		{
			Open("Ballon", true);
			Assert.True(Shows(T("luftballons")));
			Phone.Tap(100, 100);
			for (int i = 1; i <= 5; i++)
			{
				TapOn("Ballon_" + i);
				Phone.Wait(0.2f);
				Assert.False(Get("Ballon_" + i).renderer.enabled);
			}
			Assert.Equal(5, Count("sound plopp (Ballon)"));
			// One burst of 15 particles per popped balloon, five in all.
			Assert.Equal(5, Count("particles 15 (Partikel)"));
			Assert.True(Shows(T("klasse_ballons")));
			Phone.Tap(100, 100);
			for (int i = 1; i <= 5; i++) Assert.True(Get("Ballon_" + i).renderer.enabled);
		}

		[Fact]
		public void AusbruchSwipesTurnTheHeadAndTheHornBreaksBothBars()
		{
			Open("Ausbruch", true);
			Assert.True(Shows(T("rosalie_helfen")));
			Animation head = Get("Einhorn").animation;
			// A rightward drag, x 300 to 500, turns the head left; the leftward drag turns it
			// right.
			Phone.Drag(300, 500, 500, 500);
			Assert.True(head.IsPlaying("head_left"));
			Phone.Drag(500, 500, 300, 500);
			Assert.True(head.IsPlaying("head_right"));
			Vector3 rest = Get("Horn").transform.position;
			foreach (string name in new[] { "Gitter1", "Gitter2" })
			{
				Transform bar = Get(name).transform;
				// Each pass moves the horn onto the bar and back, one hit. Hits 1 and 2 leave
				// Cylinder002 showing, hits 3 to 5 show Cylinder003, and hit 6 shows Cylinder004.
				// Two bars of six hits each give the 12 horn particle lines checked below.
				for (int n = 1; n <= 6; n++)
				{
					Phone.Move("Horn", bar.position.x, bar.position.y, bar.position.z);
					Phone.Move("Horn", rest.x, rest.y, rest.z);
					Assert.Equal(n < 3, bar.Find("Cylinder002").renderer.enabled);
					Assert.Equal(n >= 3 && n < 6, bar.Find("Cylinder003").renderer.enabled);
					Assert.Equal(n >= 6, bar.Find("Cylinder004").renderer.enabled);
				}
				Assert.Equal(6, Count("sound gitter (" + name + ")"));
			}
			Assert.Equal(12, Count("particles 10 (Hornpartikel)"));
			Assert.True(Shows(T("befreit")));
			Phone.Tap(100, 100);
			Assert.False(Shows(T("befreit")));
			// After the reset the first bar is whole again.
			Assert.True(Get("Gitter1").transform.Find("Cylinder002").renderer.enabled);
		}

		[Fact]
		public void SternensucheUnicornCollectsTwentyFiveStars()
		{
			Open("Sternensuche", true);
			Assert.True(Shows(T("sterne")));
			// Tapping the unicorn starts a round with five stars showing.
			TapOn("Einhorn");
			Assert.Equal(5, All("SternModell").Count(s => s.renderer.enabled));
			// At most 40 taps of 2.5 s each, so a page that never finishes fails at the assertion
			// below instead of looping forever.
			for (int round = 0; round < 40 && !Shows(T("klasse_nochmal")); round++)
			{
				TapOn(All("SternModell").First(s => s.renderer.enabled));
				Phone.Wait(2.5f);
			}
			Assert.True(Shows(T("klasse_nochmal")));
			Assert.True(Logged("clip walk3 (Einhorn)"));
			Assert.Equal(25, Count("sound sternsound (SternModell)"));
			// SpawnStars never spawns more than 25 in a round.
			Assert.Equal(25, Count("particles 5 (SternModell)"));
			Phone.Tap(100, 100);
			Assert.False(Shows(T("klasse_nochmal")));
			// The tap after the round starts a new one, again with five stars.
			Assert.Equal(5, All("SternModell").Count(s => s.renderer.enabled));
		}

		[Fact]
		public void InstrumentePlaysEachInstrumentsOwnSoundOnce()
		{
			Open("Instrumente", true);
			Assert.True(Shows(T("versteckte_geraeusche")));
			Phone.Tap(100, 100);
			string[,] sounds = { { "Frosch", "quak" }, { "Becken", "tschingg" }, { "Klaunsnase", "troet_nase" }, { "Troete", "troete" }, { "Zauberstab", "zauber" } };
			for (int i = 0; i < sounds.GetLength(0); i++)
			{
				int before = Engine.HostLog.Count;
				TapOn(sounds[i, 0]);
				// Each tap must log exactly one line, the instrument's own sound, and nothing
				// else.
				Assert.Equal(new[] { "sound " + sounds[i, 1] + " (Instrumente)" }, Engine.HostLog.Skip(before));
			}
		}

		[Fact]
		public void FindeCindyClaraFindsThreeThingsThenTheGoal()
		{
			Open("FindeCindyClara", true);
			Assert.True(Shows(T("cindy")));
			Phone.Tap(100, 100);
			ParticleSystem goal = Get("Zielpartikel").GetComponent<ParticleSystem>();
			foreach (string name in new[] { "Bild", "hm...ding", "Pulli" })
			{
				// The goal particles must stay off until all three things are found. Each find
				// shows suche_weiter and logs one doet sound.
				Assert.False(goal.isPlaying);
				TapOn(name);
				Assert.True(Shows(T("suche_weiter")));
			}
			Assert.Equal(3, Count("sound doet (FindeCindyClara)"));
			Assert.True(goal.isPlaying);
			TapOn("Ziel");
			Assert.True(Shows(T("glueck")));
			Assert.True(Logged("sound pling (FindeCindyClara)"));
			Phone.Tap(100, 100);
			Assert.False(Shows(T("glueck")));
			// The closing tap also stops the goal particles.
			Assert.False(goal.isPlaying);
		}

		[Theory]
		[InlineData("Einleger", "foto_valrinex")]
		[InlineData("Zirkus", "tricks")]
		[InlineData("NoContent", "seite_weiter")]
		public void PanelPagesShowTheirPanelWhileFound(string page, string key)
		{
			// These pages show their panel only between Found and Lost, each in the portrait
			// frame.
			Open(page, false);
			Assert.False(Shows(T(key)));
			Phone.Found(scene);
			Assert.True(Shows(T(key)));
			FrameFits("Valrinex_interface_0004_Screen", 605, 926);
			Phone.Lost(scene);
			Assert.False(Shows(T(key)));
		}

		[Fact]
		public void LiteOpensTheFullVersionOnATouch()
		{
			Open("Lite", true);
			Assert.True(Shows("Vollversion jetzt Laden"));
			// On this page any tap opens the full-version link.
			Phone.Tap(100, 100);
			Assert.True(Logged("url http://www.fullversion.example"));
		}

		[Fact]
		public void PuzzleShowsItsPanelsOnAThirtySecondCycle()
		{
			Open("Puzzle", true);
			// The checks fall at 9.8, 10.2, 20.2, 30.2 and 40.2 s. vollversion2 first shows
			// between 9.8 and 10.2 s, facebook2 follows at 20.2 s, nothing at 30.2 s, and
			// vollversion2 is back at 40.2 s, one 30 s cycle later.
			Phone.Wait(9.8f);
			Assert.False(Shows(T("vollversion2")));
			Phone.Wait(0.4f);
			Assert.True(Shows(T("vollversion2")));
			Phone.Wait(10);
			Assert.True(Shows(T("facebook2")));
			Phone.Wait(10);
			Assert.False(Shows(T("vollversionladen")));
			Phone.Wait(10);
			Assert.True(Shows(T("vollversion2")));
			Press(T("vollversionladen"));
			Assert.True(Logged("url https://play.google.com/store/apps/details?id=de.sylarix.valrinexandroid&hl=de"));
			// The collider is added after the page was built, so Lost and Found must toggle
			// colliders present at the time of the change.
			BoxCollider box = Get("Valrinex").AddComponent<BoxCollider>();
			Phone.Lost(scene);
			Assert.False(box.enabled);
			Phone.Found(scene);
			Assert.True(box.enabled);
		}

		[Fact]
		public void AbschiedClosesTheCurtainThenSaysGoodbye()
		{
			Open("Abschied", true);
			// The curtain clip must start between 2.8 and 3.1 s, at speed -1, that is backwards.
			// ende shows by 5.1 s.
			Phone.Wait(2.8f);
			Assert.False(Logged("clip Auf (Vorhang)"));
			Phone.Wait(0.3f);
			Assert.True(Logged("clip Auf (Vorhang)"));
			Assert.Equal(-1, Get("Vorhang").animation["Auf"].speed);
			Assert.False(Shows(T("ende")));
			Phone.Wait(2);
			Assert.True(Shows(T("ende")));
		}

		[Fact]
		public void VollversionPanelOpensTheStoreWhileFound()
		{
			Open("Vollversion", true);
			Assert.True(Shows(T("vollversion")));
			Press(T("vollversionladen"));
			Assert.True(Logged("url https://play.google.com/store/apps/details?id=com.example.fullversion&hl=de"));
			// Widths up to 640 take the 0.8 frame.
			Phone.ScreenSize(600, 1024);
			// At this width the frame is 605 × 0.8 = 484 wide.
			Assert.Equal(605 * 0.8f, GUI.Drawn.First(d => d.kind == "DrawTexture").rect.width, 3);
			Phone.Lost(scene);
			Assert.False(Shows(T("vollversion")));
		}

		[Fact]
		public void Seite16_17PlaysTheTouchedObjectsAnimation()
		{
			Open("Seite16_17", true);
			TapOn("16_17_Clown");
			Assert.True(Logged("sound pling (Seite16_17)"));
			Assert.True(Get("16_17_Clown").animation.IsPlaying("clown_winken"));
			// Only the touched object animates; the carousel stays still.
			Assert.False(Get("16_17_Karussell").animation.isPlaying);
		}

		[Fact]
		public void ScreenshotIsSavedToTheGalleryAndPosted()
		{
			Open("Zirkus", true);
			// A fresh random folder under the temp path keeps this run's saved files apart from
			// others.
			Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "book-tests", Path.GetRandomFileName());
			Phone.Tap(100, 100);
			Press("screenshot_button");
			Assert.True(Logged("toast " + T("speichern")));
			// The save button appears between 4.8 and 5.1 s after the screenshot is taken.
			Phone.Wait(4.8f);
			Assert.False(Shows("speichern_button"));
			Phone.Wait(0.3f);
			Press("speichern_button");
			// Substring(8) drops the prefix "gallery ", seven letters and a space, leaving the
			// saved file's path.
			string saved = Engine.HostLog.Single(l => l.StartsWith("gallery ")).Substring(8);
			Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(saved).Take(4));
			Assert.True(Logged("toast " + T("gesichert")));
			Assert.False(Shows("speichern_button"));
			// A second screenshot is dismissed with fertig_button, which must remove that button.
			Press("screenshot_button");
			Phone.Wait(5.1f);
			Press("fertig_button");
			Assert.False(Shows("fertig_button"));
			Press("screenshot_button");
			Phone.Wait(5.1f);
			// The third screenshot is posted: Ja opens the alert, answering it with the ja text is
			// expected to succeed, and within 7 s a post line names a file that exists.
			Press("Ja");
			Assert.True(Logged("alert Facebook: " + T("posten") + " [Ja | Nein]"));
			Assert.True(Phone.Alert(T("ja")));
			Phone.Wait(7);
			string posted = Engine.HostLog.Single(l => l.StartsWith("post ")).Split(' ').Last();
			Assert.True(File.Exists(posted));
			Assert.True(Logged("toast " + T("erfolgreich")));
		}

		[Fact]
		public void UserTargetScansBuildsAndShowsTheModelOnTheNewTarget()
		{
			Open("UserTarget", false);
			Phone.Wait(2.2f);
			Press("scan_start");
			Assert.True(Shows("schlechtes_ziel"));
			// Only after high frame quality does the good-target button replace the poor one.
			Assert.True(Phone.Quality(ImageTargetBuilder.FrameQuality.FRAME_QUALITY_HIGH));
			Assert.True(Shows("gutes_ziel"));
			Phone.Tap(400, 400);
			Press("gutes_ziel");
			// The first built target is named UserTarget-0, and only one Valrinex model shows on
			// it.
			Assert.True(Phone.Found(scene, "UserTarget-0"));
			Assert.Equal(1, All("Valrinex").Count(v => v.renderer.enabled));
			// Each new scan replaces the target built before.
			Phone.Lost(scene, "UserTarget-0");
			Phone.Wait(2.2f);
			Press("scan_start");
			Phone.Tap(400, 400);
			Press("gutes_ziel");
			Assert.True(Phone.Found(scene, "UserTarget-1"));
			Assert.False(Phone.Found(scene, "UserTarget-0"));
		}
	}
}
