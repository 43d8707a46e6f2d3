using System;
using System.Globalization;
using UnityEngine;

// Plays the engine's part for the intro screen: each argument is a PopUpManager method called
// by name as a button's click does, or a number, the DeactivateTime of an effect object.
var scene = new IntroScene ();
Console.WriteLine (scene.State);
foreach (var arg in args) {
	if (float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float deactivateTime)) {
		var effect = scene.Make ("Effect");
		effect.AddComponent<RFX4_DeactivateByTime> ().DeactivateTime = deactivateTime;
		float start = Time.time;
		while (effect) {
			Engine.Frame (IntroScene.Step);
		}
		Console.WriteLine ($"effect lasted {Time.time - start} s");
	} else {
		scene.popUpManager.SendMessage (arg);
		Engine.Frame (IntroScene.Step);
		Console.WriteLine (arg + ": " + scene.State);
	}
}
