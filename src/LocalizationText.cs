/*
 * Holds the book's texts in a static table keyed by short words, each with German at index 0 and
 * English at index 1. GetText picks one by the device language at the time of the call. Because
 * the language is read on every call, Phone.Language takes effect with the next text a script asks
 * for.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The book's texts by key: German when the device language is German, English otherwise. A key
/// that is not held comes back unchanged.
/// </summary>
public class LocalizationText {

	// key -> { German, English }
	private static readonly Dictionary<string, string[]> texts = new Dictionary<string, string[]> {
		{ "befreit", new string[] { "Super! \n Valrinex ist \n endlich frei!", "Great! \n Valrinex is \n free at last!" } },
		{ "chaos", new string[] { "Was fuer ein Chaos! \n Zieh die Sachen \n in den Koffer.", "What a mess! \n Drag the things \n into the suitcase." } },
		{ "cindy", new string[] { "Cindy und Clara \n haben etwas versteckt. \n Tippe auf die Dinge, \n die du findest.", "Cindy and Clara \n have hidden something. \n Tap the things \n you find." } },
		{ "ende", new string[] { "Tschuess! \n Bis zum \n naechsten Mal!", "Goodbye! \n See you \n next time!" } },
		{ "erfolgreich", new string[] { "Bild wurde gepostet", "Picture was posted" } },
		{ "fehlgeschlagen", new string[] { "Posten fehlgeschlagen", "Posting failed" } },
		{ "fliegen", new string[] { "Fliegen", "Fly" } },
		{ "foto_valrinex", new string[] { "Mach ein Foto \n mit Valrinex! \n Druecke dazu auf \n den Foto-Button.", "Take a photo \n with Valrinex! \n Just press \n the photo button." } },
		{ "gesichert", new string[] { "Bild in der Galerie gespeichert", "Picture saved to the gallery" } },
		{ "glaeser", new string[] { "Die boese Fee hat \n die Glaeser verzaubert! \n Schubs sie \n vom Tisch.", "The evil fairy has \n bewitched the glasses! \n Push them \n off the table." } },
		{ "glueck", new string[] { "Geschafft! \n Du hast alles \n gefunden!", "Well done! \n You found \n everything!" } },
		{ "hallo", new string[] { "Hallo! \n Schoen, dass du \n da bist!", "Hello! \n Nice to \n see you!" } },
		{ "helpcontent", new string[] { "Halte die Kamera \n ueber eine Seite \n des Buches. \n Achte auf gutes Licht \n und halte das Geraet \n ruhig.", "Hold the camera \n over a page \n of the book. \n Make sure there is \n good light and keep \n the device still." } },
		{ "hinhocken", new string[] { "Hinhocken", "Crouch" } },
		{ "instruktion", new string[] { "Richte die Kamera \n auf eine Seite \n des Buches und \n schau, was passiert!", "Point the camera \n at a page \n of the book and \n see what happens!" } },
		{ "ja", new string[] { "Ja", "Yes" } },
		{ "klasse_ballons", new string[] { "Klasse! \n Alle Luftballons \n sind geplatzt!", "Great! \n All the balloons \n have popped!" } },
		{ "klasse_nochmal", new string[] { "Klasse! \n Alle Sterne \n gesammelt! \n Nochmal?", "Great! \n All the stars \n collected! \n Again?" } },
		{ "kunststuecke", new string[] { "Lilli zeigt dir \n ihre Kunststuecke! \n Tippe auf \n die Knoepfe.", "Lilli shows you \n her tricks! \n Tap \n the buttons." } },
		{ "limonade", new string[] { "Super! \n Jetzt gibt es \n Limonade!", "Super! \n Now it's time \n for lemonade!" } },
		{ "log_facebook", new string[] { "Anmeldung bei Facebook...", "Logging in to Facebook..." } },
		{ "luftballons", new string[] { "Tippe auf die \n Luftballons und \n lass sie platzen!", "Tap the \n balloons and \n pop them!" } },
		{ "nein", new string[] { "Nein", "No" } },
		{ "nochmal", new string[] { "Nochmal", "Again" } },
		{ "posten", new string[] { "Moechtest du das Bild \n auf Facebook posten?", "Do you want to post \n the picture on Facebook?" } },
		{ "rosalie_helfen", new string[] { "Valrinex ist gefangen! \n Hilf ihr und wische \n mit dem Horn \n gegen die Gitter.", "Valrinex is trapped! \n Help her and swipe \n with the horn \n against the bars." } },
		{ "sachen_gepackt", new string[] { "Gewonnen! \n Alle Sachen \n sind gepackt!", "You won! \n All the things \n are packed!" } },
		{ "schwan", new string[] { "Schwan", "Swan" } },
		{ "seite_weiter", new string[] { "Auf dieser Seite \n gibt es nichts. \n Blaettere weiter!", "There is nothing \n on this page. \n Turn the page!" } },
		{ "speichern", new string[] { "Screenshot wird gemacht", "Taking a screenshot" } },
		{ "sterne", new string[] { "Tippe auf den \n Bildschirm und hilf \n dem Einhorn, die \n Sterne zu sammeln!", "Tap the \n screen and help \n the unicorn collect \n the stars!" } },
		{ "suche_weiter", new string[] { "Gut gemacht! \n Suche weiter!", "Well done! \n Keep searching!" } },
		{ "tricks", new string[] { "Willkommen \n im Zirkus! \n Lilli kann \n tolle Tricks!", "Welcome \n to the circus! \n Lilli can do \n great tricks!" } },
		{ "versteckte_geraeusche", new string[] { "Tippe auf die \n Instrumente und \n finde die versteckten \n Geraeusche!", "Tap the \n instruments and \n find the hidden \n sounds!" } },
		{ "vollversion", new string[] { "Diese Seite gibt es \n leider nur in der \n Vollversion. \n Moechtest du sie herunterladen? \n", "Sorry, this page \n is only in the \n full version. \n Would you like to download it? \n" } },
		{ "vollversion2", new string[] { "Noch mehr Spass \n gibt es in der \n Vollversion!", "There is even more fun \n in the \n full version!" } },
		{ "facebook2", new string[] { "Besuche uns \n auf Facebook!", "Visit us \n on Facebook!" } },
		{ "vollversionladen", new string[] { "Vollversion jetzt Laden", "Load full version now" } },
		{ "weiter", new string[] { "Weiter", "Next" } }
	};

	/// <summary>
	/// A key missing from the table, including one that differs only in case, comes back exactly as
	/// given, and a null key returns null. A duplicate key in the table would make the
	/// initializer's Add throw when the class is first used, so every key must be unique.
	/// </summary>
	public static string GetText(string key) {
		string[] text;
		// The null check comes first because Dictionary.TryGetValue throws ArgumentNullException
		// on a null key.
		if (key == null || !texts.TryGetValue(key, out text)) {
			return key;
		}
		// Only German selects index 0; every other language, English or not, gets index 1. For
		// example, with the language set to French, GetText("ja") returns "Yes". Each entry must
		// therefore hold two strings, or text[1] throws.
		return Application.systemLanguage == SystemLanguage.German ? text[0] : text[1];
	}
}
