/*
 * Builds every page's scene in code through a table of builders keyed by page name. Build resets
 * the engine, sets the shared font and makes the AR camera with its help, instruction and
 * screenshot GUIs. It then runs the page's builder, which calls Page to make the image target and
 * wires handlers, GUIs, colliders, clips and sounds to it. Small helpers compose the objects: Obj
 * places one, Shown adds a renderer so Phone.Look lists it, and Solid adds a cube collider. The
 * returned Scene carries the page name, target and camera that Phone and the page scripts use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Example
{
	/// <summary>A built page: its image target and the AR camera.</summary>
	public sealed class Scene
	{
		/// <summary>
		/// Key of the builder table, and also the name and trackable name of the target that Page
		/// makes.
		/// </summary>
		public string page;
		/// <summary>
		/// Set by Page; Phone.Found and Phone.Lost without a name report on this object.
		/// </summary>
		public GameObject target;
		/// <summary>
		/// Set in Build before the builder runs, since builders hand it to handlers and GUIs.
		/// </summary>
		public GameObject arcamera;
	}

	/// <summary>
	/// Builds each page's scene in code, as the book's Unity scenes do: the objects, components, field
	/// values, clips, sounds and blank textures that the page's scripts look up, under their names.
	/// The camera looks straight down from 500 above the page, so a screen point (x, y) lies over the
	/// page point (x - width/2, y - height/2); on Glaeser it is tilted, so a tap pushes a glass away.
	/// </summary>
	public static class Scenes
	{
		/// <summary>
		/// Keys are the page names Program accepts, matched case-sensitively; each value fills in
		/// the Scene that Build has started.
		/// </summary>
		static readonly Dictionary<string, Action<Scene>> builders = new Dictionary<string, Action<Scene>>
		{
			{ "Begruessung", Begruessung }, { "Manege", Manege }, { "Kofferpacken", Kofferpacken }, { "Glaeser", Glaeser },
			{ "Ballon", Ballon }, { "Ausbruch", Ausbruch }, { "Sternensuche", Sternensuche }, { "Instrumente", Instrumente },
			{ "FindeCindyClara", FindeCindyClara }, { "Einleger", Einleger }, { "Zirkus", Zirkus }, { "Lite", Lite },
			{ "NoContent", NoContent }, { "Seite16_17", Seite16_17 }, { "Puzzle", Puzzle }, { "Abschied", Abschied },
			{ "Vollversion", Vollversion }, { "UserTarget", UserTarget },
		};

		public static IEnumerable<string> Pages { get { return builders.Keys; } }

		/// <summary>
		/// Shared by all GUIs of one page; Build replaces it before any builder reads it, so
		/// builders work only when called from Build.
		/// </summary>
		static Font font;

		/// <summary>Resets the engine and builds the page; the host then runs the frames.</summary>
		public static Scene Build(string page)
		{
			Engine.Reset();
			font = new Font { name = "Melanie" };
			// The camera is made before the builder runs because builders read s.arcamera; only
			// Glaeser gets the tilted one.
			Scene s = new Scene { page = page, arcamera = ARCamera(page == "Glaeser") };
			builders[page](s);
			return s;
		}

		/// <summary>
		/// The position is local to the parent, or a world position when there is none. The parent
		/// is set first because re-parenting in Unity keeps the world position, which would shift a
		/// local position set earlier.
		/// </summary>
		static GameObject Obj(string name, GameObject parent, float x, float y, float z)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		/// <summary>
		/// The Renderer is what makes the object appear in Phone.Look's list.
		/// </summary>
		static GameObject Shown(string name, GameObject parent, float x, float y, float z)
		{
			GameObject go = Obj(name, parent, x, y, z);
			go.AddComponent<Renderer>();
			return go;
		}

		/// <summary>
		/// Adds a solid, non-trigger box of equal edges: a size of 60 gives a 60×60×60 collider.
		/// </summary>
		static GameObject Solid(string name, GameObject parent, float x, float y, float z, float size)
		{
			GameObject go = Shown(name, parent, x, y, z);
			Box(go, size, size, size, false);
			return go;
		}

		static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger)
		{
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.size = new Vector3(x, y, z);
			box.isTrigger = trigger;
			return box;
		}

		/// <summary>
		/// Kinematic and gravity-free, so physics does not move the object.
		/// </summary>
		static Rigidbody Kinematic(GameObject go)
		{
			Rigidbody rb = go.AddComponent<Rigidbody>();
			rb.isKinematic = true;
			rb.useGravity = false;
			return rb;
		}

		static Texture2D Tex(string name, int width, int height) { return new Texture2D(width, height) { name = name }; }

		/// <summary>
		/// Each call makes a new 605×926 texture, so no two GUIs share one instance.
		/// </summary>
		static Texture2D Frame() { return Tex("Valrinex_interface_0004_Screen", 605, 926); }

		static AudioClip Clip(string name) { return new AudioClip(name, 0.5f); }

		static AudioSource Sound(GameObject go, string clip, float length)
		{
			AudioSource a = go.AddComponent<AudioSource>();
			a.clip = new AudioClip(clip, length);
			return a;
		}

		/// <summary>
		/// Each clip is registered under its own name and the first becomes the default clip; names
		/// must hold at least one entry, or names[0] throws.
		/// </summary>
		static Animation Clips(GameObject go, float length, params string[] names)
		{
			Animation a = go.AddComponent<Animation>();
			foreach (string n in names) a.AddClip(new AnimationClip(n, length), n);
			a.clip = a[names[0]].clip;
			return a;
		}

		static GameObject ARCamera(bool tilted)
		{
			// Euler 90 on x turns the camera's forward to straight down, so with an 800×600 screen
			// the page point (100, 0, -50) lies under the tap 500, 250. The tilted camera stands
			// at 400 and leans 60 degrees, so its rays slant toward +z.
			GameObject cam = Obj("ARCamera", null, 0, tilted ? 400 : 500, 0);
			// The MainCamera tag is how Camera.main, which Phone.ScreenPoint uses, finds this
			// object.
			cam.tag = "MainCamera";
			cam.transform.rotation = Quaternion.Euler(tilted ? 60 : 90, 0, 0);
			cam.AddComponent<Camera>();
			// These three GUIs sit on the camera, so every page has them whatever its builder
			// adds.
			NoTrackingGUI help = cam.AddComponent<NoTrackingGUI>();
			help.icon = Tex("hilfe_icon", 128, 128);
			help.myfont = font;
			help.rahmen = Frame();
			help.noneskin = new GUISkin { name = "none" };
			InstruktionsGUI instructions = cam.AddComponent<InstruktionsGUI>();
			instructions.rahmen = Frame();
			instructions.start = Tex("start", 200, 100);
			instructions.myfont = font;
			ScreenshotGUI screenshot = cam.AddComponent<ScreenshotGUI>();
			screenshot.screenbuttontex = Tex("screenshot_button", 200, 200);
			screenshot.Screenshotrahmen = Tex("screenshot_rahmen", 605, 926);
			screenshot.speicherntex = Tex("speichern_button", 200, 100);
			screenshot.fertigtex = Tex("fertig_button", 200, 100);
			screenshot.skin = new GUISkin { name = "share" };
			return cam;
		}

		/// <summary>The page's image target, named as the page, with its background music.</summary>
		static GameObject Page(Scene s, bool music)
		{
			GameObject t = Obj(s.page, null, 0, 0, 0);
			// The trackable name equals the page name, so "found Manege" on that page hits the
			// same target as a bare "found".
			t.AddComponent<ImageTargetBehaviour>().mTrackableName = s.page;
			// Only pages built with music get an AudioSource here; Manege and Instrumente read
			// t.audio.clip and so must pass true.
			if (music) Sound(t, "music", 120f);
			s.target = t;
			return t;
		}

		static void Curtain(Scene s)
		{
			// The anchor is parented to the camera, so the curtain moves with the camera rather
			// than with the page.
			GameObject curtain = Shown("Vorhang", Obj("Vorhanganker", s.arcamera, 0, -100, 0), 0, 0, 0);
			Clips(curtain, 2f, "Auf");
			OpenCurtain open = curtain.AddComponent<OpenCurtain>();
			open.rahmen = Frame();
			open.myfont = font;
		}

		static GameObject Valrinex(GameObject parent)
		{
			// Shared by Puzzle and Abschied; Einleger and UserTarget make a plain Valrinex without
			// clips or idle script.
			GameObject valrinex = Shown("Valrinex", parent, 0, 0, 0);
			Clips(valrinex, 3f, "begruessung_idle1", "begruessung_idle2", "begruessung_idle3");
			valrinex.AddComponent<ValrinexAbschiedsidle>();
			return valrinex;
		}

		static void Begruessung(Scene s)
		{
			GameObject t = Page(s, true);
			t.AddComponent<BegruessungTrackableEventHAndler>().arcamera = s.arcamera;
			GameObject lilli = Shown("Lilli", t, 0, 0, 0);
			Clips(lilli, 3f, "begruessung_idle1", "begruessung_idle2", "begruessung_idle3");
			lilli.AddComponent<Lillibegruessungsidle>();
			Curtain(s);
		}

		static void Manege(Scene s)
		{
			GameObject t = Page(s, true);
			ManegeTrackableEventHandler handler = t.AddComponent<ManegeTrackableEventHandler>();
			handler.arcamera = s.arcamera;
			handler.hintergrundmusik = t.audio.clip;
			GuiManegescript gui = t.AddComponent<GuiManegescript>();
			GameObject lilli = Shown("Lilli", t, -100, 0, 100);
			Animation animation = Clips(lilli, 2f, "trick1", "trick2", "trick3");
			// The idle clips are added after the trick clips, so trick1 stays the default, and
			// idlelist holds the same clip objects the Animation has under their names.
			AnimationClip[] idles = { new AnimationClip("idle1", 2f), new AnimationClip("idle2", 2f), new AnimationClip("idle3", 2f) };
			foreach (AnimationClip idle in idles) animation.AddClip(idle, idle.name);
			lilli.AddComponent<Lillibehavior>().idlelist = idles;
			GameObject box = Solid("Box", t, 150, 0, -200, 100);
			Clips(box, 1f, "Take 001");
			box.AddComponent<moveboxbehavior>();
			gui.lilliobject = lilli;
			gui.lillicube = box;
			gui.button1 = Tex("button_fliegen", 120, 50);
			gui.button2 = Tex("button_schwan", 120, 50);
			gui.button3 = Tex("button_hinhocken", 120, 50);
			gui.rahmen = Frame();
			gui.tricksound = Clip("tricksound");
			gui.myfont = font;
			gui.arcamera = s.arcamera;
		}

		static void Kofferpacken(Scene s)
		{
			GameObject t = Page(s, true);
			t.AddComponent<DefaultHandler>().arcamera = s.arcamera;
			KofferGUI gui = t.AddComponent<KofferGUI>();
			KofferGuiHandler won = t.AddComponent<KofferGuiHandler>();
			t.AddComponent<DragMe>().click = Clip("click");
			// The GUI fields below take the cubes by index, so the order of this list decides
			// which cube each field gets.
			string[] items = { "ball", "Koffer_Hut", "Koffer_Keule", "Koffer_Spitzhut", "Koffer_Spitzhut2", "Koffer_Zylinder" };
			GameObject[] cubes = new GameObject[items.Length];
			for (int i = 0; i < items.Length; i++)
			{
				// Cubes sit 100 apart at z 300: i = 0 gives x -250 and i = 5 gives x 250; each
				// item is a shown child of its cube.
				cubes[i] = Solid("Cube", t, -250 + 100 * i, 0, 300, 60);
				Kinematic(cubes[i]);
				Shown(items[i], cubes[i], 0, 0, 0);
			}
			GameObject koffer = Shown("Koffer", t, 0, 0, -250);
			// A trigger box of 200×100×150 on the suitcase, unlike the solid cubes.
			Box(koffer, 200, 100, 150, true);
			DestroyCollision packed = koffer.AddComponent<DestroyCollision>();
			packed.destroyKoffer = Clip("koffer");
			koffer.AddComponent<AudioSource>();
			// Six placeholders from x -75 to 75 in steps of 30.
			for (int i = 1; i <= 6; i++) Shown("Platzhalter" + i, koffer, -75 + 30 * (i - 1), 0, 0);
			gui.reif = cubes[0];
			gui.hut = cubes[1];
			gui.kegel = cubes[2];
			gui.spitzhut = cubes[3];
			gui.spitzhut2 = cubes[4];
			gui.zylinder = cubes[5];
			gui.rahmen = Frame();
			gui.myfont = font;
			gui.arcamera = s.arcamera;
			// The same array the GUI fields were taken from, so both scripts see the same cubes.
			won.ggstlist = cubes;
		}

		static void Glaeser(Scene s)
		{
			GameObject t = Page(s, true);
			t.AddComponent<GlaeserTrackableEventHandler>().arcamera = s.arcamera;
			TouchtoAddForce force = t.AddComponent<TouchtoAddForce>();
			GlassGuiHandler gui = t.AddComponent<GlassGuiHandler>();
			t.AddComponent<DebugGui>().nochmal = Tex("nochmal", 100, 100);
			t.AddComponent<CustomGravity>();
			// A table 600 wide at the page origin; the floor 110 below spans 4000 square and
			// carries the DestroyCollision with the breaking sound.
			Box(Shown("Tisch", t, 0, 0, 0), 600, 20, 300, false);
			GameObject floor = Shown("Boden", t, 0, -110, 0);
			Box(floor, 4000, 20, 4000, false);
			floor.AddComponent<DestroyCollision>().destroyglas = Clip("glasbruch");
			floor.AddComponent<AudioSource>();
			GameObject[] glasses = new GameObject[3];
			for (int i = 0; i < glasses.Length; i++)
			{
				// Each glass sits under its own anchor, at x -150, 0 and 150 and height 41, and
				// gets a Rigidbody that is not made kinematic.
				glasses[i] = Shown("Glas", Obj("Glasanker" + (i + 1), t, -150 + 150 * i, 41, 0), 0, 0, 0);
				Box(glasses[i], 40, 60, 40, false);
				glasses[i].AddComponent<Rigidbody>();
			}
			force.touchablearray = glasses;
			force.glasberuehrung = Clip("glasberuehrung");
			gui.glaeserlist = glasses;
			gui.rahmen = Frame();
			gui.myfont = font;
			gui.arcamera = s.arcamera;
			// Gravity starts straight down, as for a level device; a tilt command replaces it.
			Input.gyro.gravity = new Vector3(0, -1, 0);
		}

		static void Ballon(Scene s)
		{
			GameObject t = Page(s, true);
			t.AddComponent<BallonTrackableEventHandler>().arcamera = s.arcamera;
			BallonGUI gui = t.AddComponent<BallonGUI>();
			TouchtoDestroy pop = t.AddComponent<TouchtoDestroy>();
			GameObject[] balloons = new GameObject[5];
			for (int i = 1; i <= 5; i++)
			{
				// i runs from 1 to 5, giving Ballon_1 to Ballon_5 at x -240 to 240 and the array
				// slots 0 to 4.
				GameObject b = Solid("Ballon_" + i, t, -360 + 120 * i, 50, 100, 60);
				Clips(b, 4f, "Ballon" + i);
				b.AddComponent<Ballonanimation>();
				// Each balloon carries its own particle child named Partikel.
				GameObject burst = Obj("Partikel", b, 0, 0, 0);
				burst.AddComponent<ParticleSystem>();
				burst.AddComponent<ParticleSystemRenderer>();
				balloons[i - 1] = b;
			}
			gui.targetlist = balloons;
			gui.rahmen = Frame();
			gui.myfont = font;
			gui.arcamera = s.arcamera;
			pop.destroy = Clip("plopp");
			pop.destroyablelist = balloons;
		}

		static GameObject Bar(string name, GameObject parent)
		{
			GameObject bar = Obj(name, parent, 0, 0, 0);
			// A tiny trigger box; GitterKollision gets the clip of the AudioSource made on the
			// same bar.
			Box(bar, 0.1f, 0.1f, 0.1f, true);
			bar.AddComponent<GitterKollision>().gittersound = Sound(bar, "gitter", 0.5f).clip;
			Shown("Cylinder002", bar, 0, 0, 0);
			Shown("Cylinder003", bar, 0, 0, 0);
			Shown("Cylinder004", bar, 0, 0, 0);
			return bar;
		}

		/// <summary>The cage scene stands under the AR camera, 100 above the page; the handler places the bars.</summary>
		static void Ausbruch(Scene s)
		{
			GameObject t = Page(s, true);
			AusbruchTrackableEventhandler handler = t.AddComponent<AusbruchTrackableEventhandler>();
			AusbruchGui gui = t.AddComponent<AusbruchGui>();
			// Parented to the camera rather than to the page target.
			GameObject scene = Obj("Ausbruchsszene", s.arcamera, 0, -400, 0);
			GameObject einhorn = Shown("Einhorn", scene, 0, 0, 0.5f);
			Clips(einhorn, 1f, "head_left", "head_right");
			GameObject horn = Shown("Horn", einhorn, 0, 0, 0.1f);
			// The horn collider is tiny and kinematic, so it goes where the head goes instead of
			// being pushed by physics.
			Box(horn, 0.02f, 0.02f, 0.02f, false);
			Kinematic(horn);
			Obj("Hornpartikel", horn, 0, 0, 0).AddComponent<ParticleSystem>();
			t.AddComponent<AusbruchSwipeHandler>().einhornobject = einhorn;
			handler.einhornobject = einhorn;
			handler.arCamera = s.arcamera;
			handler.stab1 = Bar("Gitter1", scene);
			handler.stab2 = Bar("Gitter2", scene);
			// The GUI and the handler hold the same two bar objects.
			gui.gitterlist = new[] { handler.stab1, handler.stab2 };
			gui.rahmen = Frame();
			gui.myfont = font;
			gui.arcamera = s.arcamera;
		}

		static void Sternensuche(Scene s)
		{
			GameObject t = Page(s, true);
			SternensucheTrackableEventHandler handler = t.AddComponent<SternensucheTrackableEventHandler>();
			SternGUI gui = t.AddComponent<SternGUI>();
			GameObject spawner = Obj("SpawnCube", t, 0, 0, 0);
			SpawnStars spawn = spawner.AddComponent<SpawnStars>();
			GameObject einhorn = Solid("Einhorn", t, 0, 0, -350, 40);
			// The walk clip fires playWalkAudio halfway through its 1-second length.
			Clips(einhorn, 1f, "walk3", "idle1", "idle2")["walk3"].clip.AddEvent(new AnimationEvent { functionName = "playWalkAudio", time = 0.5f });
			Sound(einhorn, "hufe", 0.5f);
			// The start marker is made at the unicorn's own starting point, z -350.
			einhorn.AddComponent<MoveObjectInC>().einhornCube = Obj("Einhornstart", t, 0, 0, -350);
			einhorn.AddComponent<IdleAnimationHandler>().idleArray = new[] { "idle1", "idle2" };
			einhorn.AddComponent<EinhornBehavior>();
			// The star is a root object, not under the page; it goes through Engine.MakePrefab and
			// then into SpawnStars, which is set to five.
			GameObject stern = new GameObject("Stern");
			GameObject modell = Shown("SternModell", stern, 0, 0, 0);
			Box(modell, 30, 30, 30, true);
			modell.AddComponent<Rigidbody>().useGravity = false;
			modell.AddComponent<ParticleSystem>();
			Sound(modell, "sternsound", 1f);
			Clips(modell, 2f, "drehen");
			modell.AddComponent<Sternkollision>();
			modell.AddComponent<Sternanimation>();
			Engine.MakePrefab(stern);
			spawn.amountOfStars = 5;
			spawn.stern = stern;
			spawn.einhorn = einhorn;
			handler.spawner = spawner;
			handler.einhorn = einhorn;
			handler.arcamera = s.arcamera;
			gui.spawner = spawner;
			gui.rahmen = Frame();
			gui.myfont = font;
			gui.arcamera = s.arcamera;
		}

		static void Instrumente(Scene s)
		{
			GameObject t = Page(s, true);
			InstrumenteTrackableEventHandler handler = t.AddComponent<InstrumenteTrackableEventHandler>();
			handler.arcamera = s.arcamera;
			handler.hintergrundmusik = t.audio.clip;
			InstrumenteGUI gui = t.AddComponent<InstrumenteGUI>();
			gui.rahmen = Frame();
			gui.myfont = font;
			gui.arcamera = s.arcamera;
			TouchToPlayInstrument play = t.AddComponent<TouchToPlayInstrument>();
			play.froschsound = Clip("quak");
			play.beckensound = Clip("tschingg");
			play.nasesound = Clip("troet_nase");
			play.troetesound = Clip("troete");
			play.zaubersound = Clip("zauber");
			string[] names = { "Frosch", "Becken", "Klaunsnase", "Troete", "Zauberstab" };
			// Five instruments 120 apart, x -240 to 240, each a solid of size 60.
			for (int i = 0; i < names.Length; i++) Solid(names[i], t, -240 + 120 * i, 0, 0, 60);
		}

		static void FindeCindyClara(Scene s)
		{
			GameObject t = Page(s, true);
			t.AddComponent<FindeCindyClaraTrackableEventHandler>().arcamera = s.arcamera;
			FindeCindyClaraGUI gui = t.AddComponent<FindeCindyClaraGUI>();
			gui.rahmen = Frame();
			gui.myfont = font;
			gui.arcamera = s.arcamera;
			TouchtoShowText show = t.AddComponent<TouchtoShowText>();
			string[] names = { "Bild", "hm...ding", "Pulli", "Bett", "Ziel" };
			// Same spacing as the instruments but at z 100; the goal particles sit apart at z
			// -200.
			for (int i = 0; i < names.Length; i++) Solid(names[i], t, -240 + 120 * i, 0, 100, 60);
			GameObject goal = Obj("Zielpartikel", t, 0, 0, -200);
			goal.AddComponent<ParticleSystem>();
			show.zielPartikelsystem = goal;
			show.rahmen = Frame();
			show.myfont = font;
			show.doet = Clip("doet");
			show.pling = Clip("pling");
		}

		static void Einleger(Scene s)
		{
			GameObject t = Page(s, true);
			t.AddComponent<EinlegerTrackableEventHandler>().arcamera = s.arcamera;
			EinlegerGUI gui = t.AddComponent<EinlegerGUI>();
			gui.rahmen = Frame();
			gui.myfont = font;
			gui.arcamera = s.arcamera;
			Shown("Valrinex", t, 0, 0, 0);
		}

		static void Zirkus(Scene s)
		{
			GameObject t = Page(s, true);
			t.AddComponent<DefaultHandler>().arcamera = s.arcamera;
			ZirkusGUI gui = t.AddComponent<ZirkusGUI>();
			gui.rahmen = Frame();
			gui.myfont = font;
			gui.arcamera = s.arcamera;
			Shown("Zirkuszelt", t, 0, 0, 0);
		}

		static void Lite(Scene s)
		{
			GameObject t = Page(s, false);
			t.AddComponent<DefaultHandler>().arcamera = s.arcamera;
			LiteGUI gui = t.AddComponent<LiteGUI>();
			// Lite's frame is 588 wide instead of Frame's 605.
			gui.rahmen = Tex("Valrinex_interface_0004_Screen", 588, 926);
			gui.myfont = font;
		}

		static void NoContent(Scene s)
		{
			GameObject t = Page(s, false);
			t.AddComponent<DefaultHandler>().arcamera = s.arcamera;
			NoContentGUI gui = t.AddComponent<NoContentGUI>();
			gui.rahmen = Frame();
			gui.myfont = font;
		}

		static void Seite16_17(Scene s)
		{
			GameObject t = Page(s, true);
			t.AddComponent<DefaultHandler>().arcamera = s.arcamera;
			t.AddComponent<TouchToStartAnimation>().pling = Clip("pling");
			// Clips(Solid(...)) places each object and gives it its single clip in one step.
			Clips(Solid("16_17_Karussell", t, -150, 0, 0, 100), 2f, "karussell_drehen");
			Clips(Solid("16_17_Clown", t, 150, 0, 0, 100), 2f, "clown_winken");
		}

		static void Puzzle(Scene s)
		{
			GameObject t = Page(s, true);
			// No arcamera is set on this handler, nor on Vollversion's.
			t.AddComponent<PuzzleTrackableEventHandler>();
			PuzzleGUI gui = t.AddComponent<PuzzleGUI>();
			gui.rahmen = Frame();
			gui.myfont = font;
			gui.noneskin = new GUISkin { name = "none" };
			Valrinex(t);
		}

		static void Abschied(Scene s)
		{
			GameObject t = Page(s, true);
			t.AddComponent<AbschiedtrackableEventHandler>().arcamera = s.arcamera;
			Valrinex(t);
			Curtain(s);
		}

		static void Vollversion(Scene s)
		{
			GameObject t = Page(s, false);
			t.AddComponent<VollversionTrackableEventHandler>();
			VollversionGUI gui = t.AddComponent<VollversionGUI>();
			gui.rahmen = Frame();
			gui.myfont = font;
			gui.noneskin = new GUISkin { name = "none" };
		}

		/// <summary>The template target "UserTarget" is copied for each picture the reader scans.</summary>
		static void UserTarget(Scene s)
		{
			// This builder is the only UserDefinedTargetBuildingBehaviour any page makes, so
			// Phone.Quality returns false on every other page.
			GameObject builder = Obj("UserDefinedTargetBuilder", null, 0, 0, 0);
			builder.AddComponent<UserDefinedTargetBuildingBehaviour>();
			UserDefinedTargetEventHandler handler = builder.AddComponent<UserDefinedTargetEventHandler>();
			GameObject t = Page(s, false);
			t.AddComponent<DefaultHandler>().arcamera = s.arcamera;
			Shown("Valrinex", t, 0, 0, 0);
			// The page's own target is the template the handler receives.
			handler.ImageTargetTemplate = t.GetComponent<ImageTargetBehaviour>();
			handler.rahmen = Frame();
			handler.myfont = font;
			handler.startScanning = Tex("scan_start", 100, 100);
			handler.isScanning = Tex("scan_laeuft", 100, 100);
			handler.goodTarget = Tex("gutes_ziel", 100, 100);
			handler.badTarget = Tex("schlechtes_ziel", 100, 100);
			handler.mySkin = new GUISkin { name = "scan" };
			handler.Arcamera = s.arcamera;
		}
	}
}
