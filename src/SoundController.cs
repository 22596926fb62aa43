/*
 * Exposes three scene AudioSources as static fields, found by hierarchy path in Awake, with static
 * helpers to play, stop, mute and unmute them. Play and Stop skip a null source. Mute and resume
 * use the fields directly, so they need Awake to have run first.
 */
using UnityEngine;

public class SoundController : MonoBehaviour{
	#region Sound variable,Static variable
	public static AudioSource CardMove;
	public static AudioSource Buttonclick;
	public static AudioSource Error;
    
    #endregion

    #region Awake method
    void Awake () 
	{
		// If a path finds no object, the GetComponent call throws.
		Buttonclick = GameObject.Find("SoundController/Button").GetComponent<AudioSource>();
		CardMove = GameObject.Find("SoundController/CardMove").GetComponent<AudioSource>();
		Error = GameObject.Find("SoundController/Error").GetComponent<AudioSource>();
    }

	#endregion


	#region Play Sound
	//PlaySound() to play sound
	public static void PlaySound(AudioSource audioSourceSound)
	{
		if (audioSourceSound != null) 
        {
            audioSourceSound.Play();
        }
    }

	#endregion


	#region stop sound

	//Stop to stop sound
	public static void StopSound(AudioSource audioSourceSound)
	{
		if (audioSourceSound != null) 
		{
			audioSourceSound.Stop();
		}
	}

	#endregion

    public static void BGSound(bool state)
    {
    }
	#region mute sound

	public static void MuteSound()
    {
        Buttonclick.mute = true;
        CardMove.mute = true;
        Error.mute = true;
	}

	#endregion


	#region resume sound

	public static void ResumeSound()
	{
       Buttonclick.mute = false;
        CardMove.mute = false;
        Error.mute = false;
	}

	#endregion

	public static bool isplaying(AudioSource As)
	{
		// A null argument throws here, unlike PlaySound and StopSound.
		return As.isPlaying;
	}

}
