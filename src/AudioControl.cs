using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles audio control.
/// </summary>
public class AudioControl : MonoBehaviour {

    public UnityEngine.UI.Text sound_text;
	public int currentVolume = 50;
	public int oldVolume = 50;
	public bool muted;

    private void Awake()
    {
		// Resets to half volume on load, overriding inspector values; sound_text must be assigned
		// or this throws.
		currentVolume = 50;
		sound_text.text = "50";
		AudioListener.volume = .5f;
    }

	/// <summary>
	/// Sets the volume to the given integer.
	/// </summary>
	/// <param name="volume"></param>
	public void setVolume(int volume){
		currentVolume = volume;
		// Maps 0..100 to 0..1 with no clamping of the argument.
		AudioListener.volume = currentVolume/100f;
		sound_text.text = currentVolume.ToString();
	}

    /// <summary>
    /// Increases the current volume by 10, as long as volume is below 90.
    /// </summary>
	public void increaseVolume(){
		// Assigns the value it just compared equal, so oldVolume never changes here.
		if (oldVolume == currentVolume){
			oldVolume = currentVolume;
		}

		// At 90 this still steps to 100, while 95 jumps straight to 100.
		if (currentVolume <= 90){
			currentVolume += 10;
			// Adjusted relatively, so it can drift from currentVolume/100 after setVolume or
			// muting.
			AudioListener.volume += .1f;
            sound_text.text = currentVolume.ToString();
        } else {
			currentVolume = 100;
			AudioListener.volume = 1;
            sound_text.text = "100";
        }
	}

    /// <summary>
    /// Decreases volume by 10, as long as volume is above 10.
    /// </summary>
    public void decreaseVolume(){
		if (oldVolume == currentVolume){
			oldVolume = currentVolume;
		}

		// A second check follows instead of an else, so 15 becomes 5 and is then snapped to 0.
		if (currentVolume >= 10){
			currentVolume -= 10;
			AudioListener.volume -= .1f;
            sound_text.text = currentVolume.ToString();
        }
		if (currentVolume < 10){
			currentVolume = 0;
			AudioListener.volume = 0;
            sound_text.text = "0";
        }
	}

    /// <summary>
    /// Mutes the audio, but remembers the current volume.
    /// </summary>
    /// <param name="mute"></param>
	public void muteAudio(bool mute){
		muted = mute;
		if (mute){
			// Pausing and zeroing together; currentVolume is kept so unmute restores it.
			AudioListener.pause = true;
			AudioListener.volume = 0;
		} else {
			AudioListener.pause = false;
			// The restore uses currentVolume, so volume changes made while muted take effect on
			// unmute.
			AudioListener.volume = currentVolume/100f;
		}
	}
}
