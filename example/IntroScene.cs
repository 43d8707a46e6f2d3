/*
 * Creates every object the pop-up manager needs through Make, so that Dispose can destroy them
 * all. It wires a sound manager, six button images, a hidden canvas and two texts into the manager
 * before running one frame. ActiveButtons and State then read the result back as text for tests to
 * assert on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the intro screen's objects and wires them as its scene would; Dispose destroys them again.
/// </summary>
public class IntroScene : IDisposable
{
	/// <summary>
	/// Every object made through Make, including those a test adds later; Dispose destroys each
	/// one.
	/// </summary>
	readonly List<GameObject> objects = new List<GameObject> ();

	readonly Image[] buttons;

	public readonly PopUpManager popUpManager;

	public IntroScene ()
	{
		var soundManager = Make ("SoundManager").AddComponent<SoundManager> ();
		soundManager.audioSource = soundManager.gameObject.AddComponent<AudioSource> ();
		soundManager.buttonClip = new AudioClip { name = "click" };
		// This order fixes both the indexes wired below and the order ActiveButtons prints names
		// in, e.g. "quitYes quitNo".
		buttons = new[] { "ok", "quitYes", "quitNo", "rateYes", "rateLater", "rateNever" }.Select (n => Make (n).AddComponent<Image> ()).ToArray ();
		popUpManager = Make ("PopUpManager").AddComponent<PopUpManager> ();
		popUpManager.popUpCanvas = Make ("PopUpCanvas");
		// The canvas starts hidden, so a test can see a pop-up open it.
		popUpManager.popUpCanvas.SetActive (false);
		popUpManager.popUpHeadingText = Make ("Heading").AddComponent<Text> ();
		popUpManager.popUpMessageText = Make ("Message").AddComponent<Text> ();
		popUpManager.okButton = buttons [0];
		popUpManager.appQuitYesButton = buttons [1];
		popUpManager.appQuitNoButton = buttons [2];
		popUpManager.rateYesButton = buttons [3];
		popUpManager.rateLaterButton = buttons [4];
		popUpManager.rateNeverButton = buttons [5];
		// This runs last, so the frame sees every manager field already set.
		Engine.Frame (Step);
	}

	public const float Step = 0.125f;

	public GameObject Make (string name)
	{
		var gameObject = new GameObject (name);
		objects.Add (gameObject);
		return gameObject;
	}

	public string ActiveButtons => string.Join (" ", buttons.Where (b => b.gameObject.activeSelf).Select (b => b.gameObject.name));

	public string State => $"popup open: {popUpManager.popUpCanvas.activeSelf} | heading: {popUpManager.popUpHeadingText.text} | message: {popUpManager.popUpMessageText.text} | buttons: {ActiveButtons} | NeverRate: {PlayerPrefs.GetInt ("NeverRate")} | playing: {Application.isPlaying}";

	public void Dispose () => objects.ForEach (GameObject.Destroy);
}
