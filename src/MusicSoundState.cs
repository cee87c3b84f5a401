/*
 * Plays background music and one-shot effects on this object's AudioSource, gated by the saved
 * flags "music" and "sound", where 0 means on. The other screens find it through the object named
 * MusicObject.
 */
using UnityEngine;

public class MusicSoundState : MonoBehaviour {

	public AudioClip buttonSound;
	public AudioClip howlSound;
	public AudioClip biting;
	public AudioClip cameraStarting;
	public AudioClip attackSound;
	
	// Use this for initialization
	void Start () 
	{
		CheckSound();		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void CheckSound()
	{
		if(PlayerPrefs.GetInt("music") == 0)
		{
			audio.Play ();
		}
		else if(PlayerPrefs.GetInt("music") == 1)
		{
			audio.Pause ();
		}
	}
	
	/// <summary>
	/// Codes 1 to 4 each pick a clip. Code 4 pauses the music and resumes it after (attack length +
	/// howl length) / 10 seconds, so clips of 2 s and 3 s give 0.5 s.
	/// </summary>
	public void AudioCheckSound(int soundNumber)
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			if(soundNumber == 1)
			{
				print ("Howl Sound");
				audio.PlayOneShot(howlSound);
			}
			
			if(soundNumber == 2)
			{
				audio.PlayOneShot(biting);
			}
			
			if(soundNumber == 3)
			{
				audio.PlayOneShot(cameraStarting);
			}
			
			if(soundNumber == 4)
			{
				audio.Pause();
				audio.PlayOneShot(attackSound);
				Invoke("resumeBGSound",attackSound.length/10+howlSound.length/10);
			}
		}
	}
	
	public void buttonClickSound()
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			audio.PlayOneShot(buttonSound);
		}
	}
	
	public void howlClickSound()
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			audio.PlayOneShot(howlSound);
		}
	}
	
	void resumeBGSound()
	{
		audio.Play();
		// Play runs first, and then CheckSound pauses the music again if it is saved as off.
		CheckSound();
	}
	
}
