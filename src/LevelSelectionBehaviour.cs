/*
 * Drives the level-select screen. On start it shows a banner and an interstitial ad, pauses this
 * object's audio when the saved music flag is 1, and picks a locked or unlocked sprite for level
 * buttons 2 to 10 from the saved "Level" progress value. Next and back page through the levels
 * array one panel at a time with iTween slides. currentLevel is the 1-based page index that the
 * deferred ComesNextToFront and ComesPreviousToFront calls read after it has changed. A level
 * button loads its scene only if saved progress allows, and the back button loads scene 0.
 */
using UnityEngine;

public class LevelSelectionBehaviour : MonoBehaviour
{
	/// <summary>
	/// Level pages, indexed by currentLevel - 1. The array needs at least totalLevel entries,
	/// because paging reaches index totalLevel - 1.
	/// </summary>
	public GameObject[] levels;
	/// <summary>
	/// 1-based page now on screen. The Next and Back handlers keep it between 1 and totalLevel.
	/// </summary>
	private int currentLevel = 1;
	public int totalLevel = 10;
	/// <summary>
	/// Level buttons in order. Start never touches index 0, so the level 1 button keeps its editor
	/// sprite, and indexes 1 to 9 must exist.
	/// </summary>
	public UIButton[] UnlockButton;
	/// <summary>
	/// Set in Start from the object named MusicObject, and every handler plays its click through
	/// it. If no object has that name, Find returns null and Start throws.
	/// </summary>
	private MusicSoundState MSState;
	public GameObject nextbutton;
	public GameObject backbutton;
	
	// Use this for initialization
	void Start ()
	{	
		
		
		PelderixAdSdk.MelrovikAds.getBanner("LevelSelection", PelderixAdSdk.MelrovikAds.BannerTopLeftPosition, true);
		
		AlternateAdCall.CallInterstitialAd("LevelSelection");
		
		// A music flag of 1 means off, the same as in MusicSoundState.CheckSound. Only this
		// object's own AudioSource is paused.
		if (PlayerPrefs.GetInt("music") == 1) {
			audio.Pause();
		}
		MSState = GameObject.Find("MusicObject").GetComponent <MusicSoundState>();
		// Saved progress k unlocks buttons 2 to k+1 and locks the rest. For example, Level 3 shows
		// buttons 2, 3 and 4 open and 5 to 10 locked. A value outside 0 to 9 matches no branch and
		// leaves the editor sprites as they are.
		if (PlayerPrefs.GetInt("Level") == 0) {
			UnlockButton[1].normalSprite = "2-lock";
			UnlockButton[2].normalSprite = "3-lock";
			UnlockButton[3].normalSprite = "4-lock";
			UnlockButton[4].normalSprite = "5-lock";
			UnlockButton[5].normalSprite = "6-lock";
			UnlockButton[6].normalSprite = "7-lock";
			UnlockButton[7].normalSprite = "8-lock";
			UnlockButton[8].normalSprite = "9-lock";
			UnlockButton[9].normalSprite = "10-lock";
			
		} else if (PlayerPrefs.GetInt("Level") == 1) {
			UnlockButton[1].normalSprite = "2";
			UnlockButton[2].normalSprite = "3-lock";
			UnlockButton[3].normalSprite = "4-lock";
			UnlockButton[4].normalSprite = "5-lock";
			UnlockButton[5].normalSprite = "6-lock";
			UnlockButton[6].normalSprite = "7-lock";
			UnlockButton[7].normalSprite = "8-lock";
			UnlockButton[8].normalSprite = "9-lock";
			UnlockButton[9].normalSprite = "10-lock";
		} else if (PlayerPrefs.GetInt("Level") == 2) {
			UnlockButton[1].normalSprite = "2";
			UnlockButton[2].normalSprite = "3";
			UnlockButton[3].normalSprite = "4-lock";
			UnlockButton[4].normalSprite = "5-lock";
			UnlockButton[5].normalSprite = "6-lock";
			UnlockButton[6].normalSprite = "7-lock";
			UnlockButton[7].normalSprite = "8-lock";
			UnlockButton[8].normalSprite = "9-lock";
			UnlockButton[9].normalSprite = "10-lock";
		} else if (PlayerPrefs.GetInt("Level") == 3) {
			UnlockButton[1].normalSprite = "2";
			UnlockButton[2].normalSprite = "3";
			UnlockButton[3].normalSprite = "4";
			UnlockButton[4].normalSprite = "5-lock";
			UnlockButton[5].normalSprite = "6-lock";
			UnlockButton[6].normalSprite = "7-lock";
			UnlockButton[7].normalSprite = "8-lock";
			UnlockButton[8].normalSprite = "9-lock";
			UnlockButton[9].normalSprite = "10-lock";
		} else if (PlayerPrefs.GetInt("Level") == 4) {
			UnlockButton[1].normalSprite = "2";
			UnlockButton[2].normalSprite = "3";
			UnlockButton[3].normalSprite = "4";
			UnlockButton[4].normalSprite = "5";
			UnlockButton[5].normalSprite = "6-lock";
			UnlockButton[6].normalSprite = "7-lock";
			UnlockButton[7].normalSprite = "8-lock";
			UnlockButton[8].normalSprite = "9-lock";
			UnlockButton[9].normalSprite = "10-lock";
		} else if (PlayerPrefs.GetInt("Level") == 5) {
			UnlockButton[1].normalSprite = "2";
			UnlockButton[2].normalSprite = "3";
			UnlockButton[3].normalSprite = "4";
			UnlockButton[4].normalSprite = "5";
			UnlockButton[5].normalSprite = "6";
			UnlockButton[6].normalSprite = "7-lock";
			UnlockButton[7].normalSprite = "8-lock";
			UnlockButton[8].normalSprite = "9-lock";
			UnlockButton[9].normalSprite = "10-lock";
		} else if (PlayerPrefs.GetInt("Level") == 6) {
			UnlockButton[1].normalSprite = "2";
			UnlockButton[2].normalSprite = "3";
			UnlockButton[3].normalSprite = "4";
			UnlockButton[4].normalSprite = "5";
			UnlockButton[5].normalSprite = "6";
			UnlockButton[6].normalSprite = "7";
			UnlockButton[7].normalSprite = "8-lock";
			UnlockButton[8].normalSprite = "9-lock";
			UnlockButton[9].normalSprite = "10-lock";
		} else if (PlayerPrefs.GetInt("Level") == 7) {
			UnlockButton[1].normalSprite = "2";
			UnlockButton[2].normalSprite = "3";
			UnlockButton[3].normalSprite = "4";
			UnlockButton[4].normalSprite = "5";
			UnlockButton[5].normalSprite = "6";
			UnlockButton[6].normalSprite = "7";
			UnlockButton[7].normalSprite = "8";
			UnlockButton[8].normalSprite = "9-lock";
			UnlockButton[9].normalSprite = "10-lock";
		} else if (PlayerPrefs.GetInt("Level") == 8) {
			UnlockButton[1].normalSprite = "2";
			UnlockButton[2].normalSprite = "3";
			UnlockButton[3].normalSprite = "4";
			UnlockButton[4].normalSprite = "5";
			UnlockButton[5].normalSprite = "6";
			UnlockButton[6].normalSprite = "7";
			UnlockButton[7].normalSprite = "8";
			UnlockButton[8].normalSprite = "9";
			UnlockButton[9].normalSprite = "10-lock";
		} else if (PlayerPrefs.GetInt("Level") == 9) {
			UnlockButton[1].normalSprite = "2";
			UnlockButton[2].normalSprite = "3";
			UnlockButton[3].normalSprite = "4";
			UnlockButton[4].normalSprite = "5";
			UnlockButton[5].normalSprite = "6";
			UnlockButton[6].normalSprite = "7";
			UnlockButton[7].normalSprite = "8";
			UnlockButton[8].normalSprite = "9";
			UnlockButton[9].normalSprite = "10";
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	//-------------------Next Button Click-------------------
	public void nextBtnFunction()
	{
		
		// Trace with totalLevel 10 on page 9: page 9 slides to x -3, currentLevel becomes 10, the
		// deferred call brings page 10 to x 0, and the check below hides Next.
		if (currentLevel != totalLevel) {
			MSState.buttonClickSound();
			// Next stays hidden while the current page slides out. ComesNextToFront shows it
			// again unless this is the last page.
			nextbutton.SetActive(false);
			iTween.MoveTo(levels[currentLevel - 1], iTween.Hash("x", -3, "time", 0.5, "delay", 0, "easeType", "easeInOutExpo"));
			currentLevel++;
			// Invoke with delay 0 runs ComesNextToFront later rather than inline. By then
			// currentLevel has already been incremented, so it moves the new page, not the old
			// one.
			Invoke("ComesNextToFront", 0);
			if (backbutton.activeSelf == false) {
				backbutton.SetActive(true);
			}
		}
		// This runs even when no page turn happened, so a press on the last page only hides Next.
		if (currentLevel == totalLevel) {
			nextbutton.SetActive(false);
		}
		
	}
	
	//-------------------PreviousButtonClick-------------------
	public void prevBtnFunction()
	{
		// Mirror of nextBtnFunction. The current page slides to x 3, currentLevel drops by one,
		// and ComesPreviousToFront brings the earlier page to x 0. It shows Back again unless the
		// new page is 1.
		if (currentLevel != 1) {	
			MSState.buttonClickSound();
			if (nextbutton.activeSelf == false) {
				nextbutton.SetActive(true);
			}
			backbutton.SetActive(false);
			iTween.MoveTo(levels[currentLevel - 1], iTween.Hash("x", 3, "time", 0.5, "delay", 0, "easeType", "easeInOutExpo"));
			currentLevel--;
			Invoke("ComesPreviousToFront", 0);
		}
		if (currentLevel == 1) {
			backbutton.SetActive(false);
		}
		
	}
	
	
	void ComesNextToFront()
	{
		// The incoming page waits 0.1 s and takes 1 s, while the outgoing slide takes 0.5 s, so
		// the two moves overlap.
		iTween.MoveTo(levels[currentLevel - 1], iTween.Hash("x", 0, "time", 1, "delay", 0.1, "easeType", "easeInOutExpo"));
		nextbutton.SetActive(currentLevel != totalLevel);
		
	}
	
	void ComesPreviousToFront()
	{
		iTween.MoveTo(levels[currentLevel - 1], iTween.Hash("x", 0, "time", 1, "delay", 0.1, "easeType", "easeInOutExpo"));
		backbutton.SetActive(currentLevel != 1);
		
	}
	
	
	/// <summary>
	/// Button names must parse as whole numbers. Convert.ToInt32 throws on any other name, after
	/// the banner removal and click sound have already run.
	/// </summary>
	public void LoadLevel(UIButton uibutton)
	{
		PelderixAdSdk.MelrovikAds.destroyBanners();
		MSState.buttonClickSound();
		print("Levels Unlock" + PlayerPrefs.GetInt("Level"));
		
		
		
	
		
		PelderixAdSdk.MelrovikAds.destroyBanners();
		// Button n loads build scene n+1 and stores that same scene index in
		// StaticVariables.currentLevel, so level 1 uses scene 2. Level 1 is the only level not
		// gated by saved progress.
		if (System.Convert.ToInt32(uibutton.name) == 1) {
			StaticVariables.currentLevel = System.Convert.ToInt32(uibutton.name) + 1;
			
			print("Level Selection Start Scene" + StaticVariables.currentLevel);
			Application.LoadLevel(StaticVariables.currentLevel);
		
		} else if (System.Convert.ToInt32(uibutton.name) == 2) {
			// Level n (n >= 2) loads only when the saved "Level" is at least n-1. A lower value
			// makes the press do nothing but the click sound.
			if (PlayerPrefs.GetInt("Level") >= 1) {
				StaticVariables.currentLevel = System.Convert.ToInt32(uibutton.name) + 1;
				
				Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
			
			}
		} else if (System.Convert.ToInt32(uibutton.name) == 3) {
			
			if (PlayerPrefs.GetInt("Level") >= 2) {
				StaticVariables.currentLevel = System.Convert.ToInt32(uibutton.name) + 1;
				
				Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
			}
		} else if (System.Convert.ToInt32(uibutton.name) == 4) {
			if (PlayerPrefs.GetInt("Level") >= 3) {
				StaticVariables.currentLevel = System.Convert.ToInt32(uibutton.name) + 1;
				Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
				
			}
		} else if (System.Convert.ToInt32(uibutton.name) == 5) {
			if (PlayerPrefs.GetInt("Level") >= 4) {
				StaticVariables.currentLevel = System.Convert.ToInt32(uibutton.name) + 1;
				Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
			}
		} else if (System.Convert.ToInt32(uibutton.name) == 6) {
			if (PlayerPrefs.GetInt("Level") >= 5) {
				StaticVariables.currentLevel = System.Convert.ToInt32(uibutton.name) + 1;
				
				Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
				
			}
		} else if (System.Convert.ToInt32(uibutton.name) == 7) {
			if (PlayerPrefs.GetInt("Level") >= 6) {
				StaticVariables.currentLevel = System.Convert.ToInt32(uibutton.name) + 1;
				Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
				
			}
		} else if (System.Convert.ToInt32(uibutton.name) == 8) {
			if (PlayerPrefs.GetInt("Level") >= 7) {
				StaticVariables.currentLevel = System.Convert.ToInt32(uibutton.name) + 1;
				Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
				
				
			}
		} else if (System.Convert.ToInt32(uibutton.name) == 9) {
			if (PlayerPrefs.GetInt("Level") >= 8) {
				StaticVariables.currentLevel = System.Convert.ToInt32(uibutton.name) + 1;
				Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
				
			}
		} else if (System.Convert.ToInt32(uibutton.name) == 10) {
			// A number above 10 or below 1 matches no branch, so the press only plays the click.
			if (PlayerPrefs.GetInt("Level") >= 9) {
				StaticVariables.currentLevel = System.Convert.ToInt32(uibutton.name) + 1;
				Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
				
			}
		}
	}
	
	/// <summary>
	/// Removes the banner before leaving, as LoadLevel does, then loads build scene 0.
	/// </summary>
	public void backBtnClick()
	{
		PelderixAdSdk.MelrovikAds.destroyBanners();
		MSState.buttonClickSound();
		Application.LoadLevel(0);
		
	}
	
	
}
