#region LIBRARIES

using UnityEngine;

#endregion LIBRARIES

/// <summary>
/// Sound manager plays the sounds of the intro screen.
/// </summary>
public class SoundManager : MonoBehaviour
{
	#region PUBLIC_VARIABLES

	public AudioSource audioSource;

	public AudioClip buttonClip;

	#endregion PUBLIC_VARIABLES

	#region PUBLIC_FUNCTIONS

	//============================ ButtonSoundClip () ======================
	/// <summary>
	/// Plays the button click clip once.
	/// </summary>
	public void ButtonSoundClip ()
	{
		audioSource.PlayOneShot (buttonClip);
	}
	//======================================================================

	#endregion PUBLIC_FUNCTIONS
}
