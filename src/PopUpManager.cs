#region LIBRARIES

using UnityEngine;
using UnityEngine.UI;

#endregion LIBRARIES

/// <summary>
/// Pop up manager is responsible for pop up systems in the intro screen.
/// </summary>
public class PopUpManager : MonoBehaviour
{
	#region PUBLIC_VARIABLES

	private static PopUpManager instance = null;

	/// <summary>
	/// One canvas serves the notice, quit and rating popups, and only the button set differs.
	/// </summary>
	public GameObject popUpCanvas;

	public Text popUpHeadingText;

	public Text popUpMessageText;

	public Image okButton;

	public Image appQuitYesButton;

	public Image appQuitNoButton;

	public Image rateYesButton;

	public Image rateLaterButton;

	public Image rateNeverButton;

	#endregion PUBLIC_VARIABLES

	#region UNITY_FUNCTIONS

	//============================= Awake () ===============================
	/// <summary>
	/// Sets the instance of the class.
	/// </summary>
	void Awake ()
	{
		if (instance) {
			// A later copy is destroyed at once, so only the first manager stays and keeps its
			// inspector references across scene loads.
			DestroyImmediate (gameObject);
		} else {
			DontDestroyOnLoad (gameObject);
			instance = this;
		}
	}
	//======================================================================


	//============================= Start () ===============================
	/// <summary>
	/// Makes the popup manager persist throughout the scene.
	/// </summary>
	void Start ()
	{
		DontDestroyOnLoad (gameObject);
	}
	//======================================================================


	//============================= OnDestroy () ===========================
	/// <summary>
	/// Resets the static instance of the class.
	/// </summary>
	void OnDestroy ()
	{
		// Only the kept instance clears the static field, so destroying a duplicate in Awake
		// leaves the reference to the live manager in place.
		if (instance == this) {
			instance = null;
		}
	}
	//======================================================================

	#endregion UNITY_FUNCTIONS

	#region PUBLIC_FUNCTIONS

	//============================= DisplayPopUp () ========================
	/// <summary>
	/// Displays the pop up window.
	/// </summary>
	public void DisplayPopUp ()
	{
		//Initially all the buttons in the pop up window are deactivated.
		appQuitNoButton.gameObject.SetActive (false);
		appQuitYesButton.gameObject.SetActive (false);
		rateYesButton.gameObject.SetActive (false);
		rateLaterButton.gameObject.SetActive (false);
		rateNeverButton.gameObject.SetActive (false);

		//Ok button is set to active since its needed throughout the game.
		okButton.gameObject.SetActive (true);

		// Heading and message texts are not set here, so they keep whatever the caller or an
		// earlier popup left in them.
		popUpCanvas.SetActive (true);
	}
	//======================================================================


	//============================ OKPressed () ============================
	/// <summary>
	/// Deactivates the pop up canvas and calls SoundManager's ButtonSoundClip () function to play the clip everytime the button is pressed.
	/// </summary>
	public void OKPressed ()
	{
		popUpCanvas.SetActive (false);
		// Needs an object named "SoundManager" with a SoundManager component in the scene,
		// otherwise GetComponent is called on null and throws.
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().ButtonSoundClip ();

	}
	//======================================================================

	//======================= displayApplicationQuitPopup () ===============
	/// <summary>
	/// Display application quit pop-up containing the message to ask for quit confirmation.
	/// </summary>
	public void displayApplicationQuitPopup ()
	{
		appQuitNoButton.gameObject.SetActive (true);
		appQuitYesButton.gameObject.SetActive (true);
		// Each popup variant turns its own buttons on and every other button off, so buttons left
		// from an earlier popup never show.
		okButton.gameObject.SetActive (false);
		rateYesButton.gameObject.SetActive (false);
		rateLaterButton.gameObject.SetActive (false);
		rateNeverButton.gameObject.SetActive (false);
		popUpHeadingText.text = "Alert";
		popUpMessageText.text = "Are you sure you want to quit this game?";
		popUpCanvas.SetActive (true);
	}
	//======================================================================

	//=============================== quitGame () ==========================
	/// <summary>
	/// Quits the game.
	/// </summary>
	public void quitGame ()
	{
		// Application.Quit has no effect while running in the Unity editor.
		Application.Quit ();
	}
	//======================================================================

	//============================ showRatingPopup () ======================
	/// <summary>
	/// Shows the rating pop-up on the game over screen.
	/// </summary>
	public void showRatingPopup ()
	{
		rateYesButton.gameObject.SetActive (true);
		rateLaterButton.gameObject.SetActive (true);
		rateNeverButton.gameObject.SetActive (true);
		appQuitNoButton.gameObject.SetActive (false);
		appQuitYesButton.gameObject.SetActive (false);
		okButton.gameObject.SetActive (false);
		popUpHeadingText.text = "RATE THIS GAME";
		popUpMessageText.text = "How do you like this game? Help others by rating it on the AppStore";
		popUpCanvas.SetActive (true);
	}
	//======================================================================

	//============================= RatingYesPressed () ====================
	/// <summary>
	/// Deactivates the popup canvas window and plays the button sound.
	/// </summary>
	public void RatingYesPressed ()
	{
		popUpCanvas.SetActive (false);
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().ButtonSoundClip ();
	}
	//======================================================================

	//============================= RatingNeverPressed () ==================
	/// <summary>
	/// Saves the "NeverRate" preference as 1, plays the button sound and deactivates the popup canvas window.
	/// </summary>
	public void RatingNeverPressed ()
	{
		// A value of 1 under "NeverRate" records that the player declined rating for good. Save
		// writes it to disk now instead of waiting for a normal quit.
		PlayerPrefs.SetInt ("NeverRate", 1);
		PlayerPrefs.Save ();
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().ButtonSoundClip ();
		popUpCanvas.SetActive (false);
	}
	//======================================================================

	#endregion PUBLIC_FUNCTIONS

	#region PRIVATE_FUNCTIONS

	#endregion PRIVATE_FUNCTIONS
}
