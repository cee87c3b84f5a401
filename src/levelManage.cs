/*
 * Runs the main menu. Start sets the music and sound toggle sprites from the saved flags (0 means
 * on) and starts or pauses this object's audio. Update sways the camera back and forth. Each
 * button handler plays a click, then loads scene 1, opens a store link, flips a saved flag or
 * slides the settings panel.
 */
using UnityEngine;

public class levelManage : MonoBehaviour {

	public UIButton MusicButtton;
	public UIButton SoundButton;
	public GameObject settingLayer;
	private MusicSoundState  MSState;
	public int count=0;
	public GameObject mainCamera;
	public bool isRight =true;
	public AudioClip buttonTap;

	// Use this for initialization
	void Start () 
	{
		
	
		print("??"+gameObject.name);
		MSState = GameObject.Find("MusicObject").GetComponent <MusicSoundState>();
	
		if(PlayerPrefs.GetInt("music") == 0)
		{
			MusicButtton.normalSprite	= "musicon";
			audio.Play();
		} else{
			MusicButtton.normalSprite = "musicoff";
			audio.Pause();
		}
		
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			SoundButton.normalSprite = "soundon";
		}
		else
		{
			SoundButton.normalSprite = "soundoff";
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

		// The sway counts frames, not time: the direction flips after 801 frames, and each frame
		// turns the camera Time.deltaTime degrees, which comes to about one degree per second.
		count++;
		if(count>800)
		{
			count=0;
			isRight=!isRight;
		}
		if (isRight==true)
		mainCamera.transform.Rotate(Vector3.down,Time.deltaTime);
		else
		mainCamera.transform.Rotate(Vector3.up,Time.deltaTime);
	}



	public void Level_Start()
	{

		MSState.buttonClickSound();
		
        Application.LoadLevel(1);
		
	
	 
	  
	}
	
	public void moreGame()
	{
		MSState.buttonClickSound();
		Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);  
	}

	public void RateUS()
	{
		MSState.buttonClickSound();
		Application.OpenURL(AdNetworkID_Android.Rate_US_URL); 
	
	}

	
	public void SoundButtonClick()
	{
		
		MSState.buttonClickSound();

	
		// Flips the flag between 0 and 1. Any other saved value leaves both the flag and the
		// sprite unchanged.
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			SoundButton.normalSprite = "soundoff";
			PlayerPrefs.SetInt("sound",1);
		}
	
		else if(PlayerPrefs.GetInt("sound") == 1)
		{
			PlayerPrefs.SetInt("sound", 0);
			SoundButton.normalSprite = "soundon";
		}
	}
	

	public void MusicButtonClick()
	{
		MSState.buttonClickSound();

		if(PlayerPrefs.GetInt("music") == 0)
		{
			PlayerPrefs.SetInt("music",1);
			MusicButtton.normalSprite = "musicoff";
			
			audio.Pause();
		}
		else if(PlayerPrefs.GetInt("music") == 1)
		{
			PlayerPrefs.SetInt("music", 0);
			MusicButtton.normalSprite	= "musicon";
			audio.Play();
		}
	}

	public void SettingButtonClick()
	{
		MSState.buttonClickSound();
		print ("Setting Click");
		// The open state lives in StaticVariables.settingButton, not in this component. Opening
		// activates the panel and then slides it to y -0.15. Closing slides it toward 0.15 and
		// deactivates it.
		if(StaticVariables.settingButton==false)
		{
		    settingLayer.SetActive(true);
			iTween.MoveTo(settingLayer,iTween.Hash("y",-0.15,"time",.5,"delay",0,"easeType","easeOutInExpo"));
			StaticVariables.settingButton=true;
		}
		else
		{
			iTween.MoveTo(settingLayer,iTween.Hash("y",0.15,"time",.5,"delay",0,"easeType","easeOutInExpo"));
			StaticVariables.settingButton=false;
			settingLayer.SetActive(false);
		}
		

	}


	void callAds()
	{
		PelderixAdSdk.MelrovikAds.getInterestitial ("GamePlay1");
	}
	
}
