/*
 * Checks the pop-up manager against a fresh IntroScene for every test, since xUnit builds this
 * class per test and disposes it afterwards. Console output is captured so that the click sound
 * can be asserted as text. Parallel runs are disabled because the tests share global state such as
 * the console writer and the PlayerPrefs file.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class IntroSceneTests : IDisposable
{
	readonly IntroScene scene = new IntroScene ();

	readonly StringWriter output = new StringWriter ();

	public IntroSceneTests () => Console.SetOut (output);

	public void Dispose () => scene.Dispose ();

	[Fact]
	public void OnlyOnePopUpManagerStays ()
	{
		var second = new GameObject ("Second").AddComponent<PopUpManager> ();
		// A duplicate manager is destroyed at once, so the Unity object compares false.
		Assert.False (second);
		Assert.True (scene.popUpManager);
		// The destroyed duplicate must not have cleared the kept instance.
		Assert.False (new GameObject ("Third").AddComponent<PopUpManager> ());
		// Once the kept instance is gone, a new one is accepted; making it through Make lets
		// Dispose clean it up.
		GameObject.Destroy (scene.popUpManager.gameObject);
		var next = scene.Make ("Next").AddComponent<PopUpManager> ();
		Assert.True (next);
	}

	[Fact]
	public void DisplayPopUpShowsOkAlone ()
	{
		// The rating pop-up first turns its own buttons on, so this checks that DisplayPopUp
		// leaves only ok active.
		scene.popUpManager.showRatingPopup ();
		scene.popUpManager.DisplayPopUp ();
		Assert.True (scene.popUpManager.popUpCanvas.activeSelf);
		Assert.Equal ("ok", scene.ActiveButtons);
	}

	[Theory]
	[InlineData ("OKPressed")]
	[InlineData ("RatingYesPressed")]
	[InlineData ("RatingNeverPressed")]
	public void ButtonClosesPopUpAndPlaysClick (string method)
	{
		scene.popUpManager.DisplayPopUp ();
		scene.popUpManager.SendMessage (method);
		Assert.False (scene.popUpManager.popUpCanvas.activeSelf);
		Assert.Equal ("plays click", output.ToString ().Trim ());
	}

	[Theory]
	[InlineData ("displayApplicationQuitPopup", "Alert", "Are you sure you want to quit this game?", "quitYes quitNo")]
	[InlineData ("showRatingPopup", "RATE THIS GAME", "How do you like this game? Help others by rating it on the AppStore", "rateYes rateLater rateNever")]
	public void PopUpShowsItsTextsAndOnlyItsButtons (string method, string heading, string message, string buttons)
	{
		scene.popUpManager.SendMessage (method);
		Assert.Equal (heading, scene.popUpManager.popUpHeadingText.text);
		Assert.Equal (message, scene.popUpManager.popUpMessageText.text);
		Assert.Equal (buttons, scene.ActiveButtons);
		Assert.True (scene.popUpManager.popUpCanvas.activeSelf);
	}

	[Fact]
	public void QuitGameEndsPlay ()
	{
		scene.popUpManager.quitGame ();
		Assert.False (Application.isPlaying);
	}

	[Fact]
	public void RatingNeverSavesNeverRate ()
	{
		// Removes the saved file so the read below sees only what this press writes.
		File.Delete ("PlayerPrefs.txt");
		scene.popUpManager.RatingNeverPressed ();
		Assert.Equal (1, PlayerPrefs.GetInt ("NeverRate"));
		Assert.Equal ("NeverRate=1", File.ReadAllText ("PlayerPrefs.txt").Trim ());
	}

	[Fact]
	public void EffectIsRemovedDeactivateTimeAfterItsFirstFrame ()
	{
		var effect = scene.Make ("Effect");
		effect.AddComponent<RFX4_DeactivateByTime> ().DeactivateTime = 1f;
		// Counting from the end of this first frame, 0.75 stays under DeactivateTime 1, while 0.75
		// + 0.3 = 1.05 passes it.
		Engine.Frame (0.5f);
		Engine.Frame (0.75f);
		Assert.True (effect);
		Assert.True (effect.activeSelf);
		Engine.Frame (0.3f);
		Assert.False (effect);
		Assert.False (effect.activeSelf);
	}
}
