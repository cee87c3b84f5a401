/*
 * Drives the in-level UI. It maps the loaded scene name to a level number in StaticVariables. It
 * shows and hides the home, pause and control panels, and uses SendMessage to tell the score panel
 * to stop or restart its timer. It loads scenes for home, restart, next and retry. A howl button
 * plays the player's "roar" animation, and Update waits for that animation to end before telling
 * the joystick to return to idle.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class GamePlayTapBehaviour : MonoBehaviour {

	public GameObject player;
	public GameObject controls;
	public GameObject joyStick;
	public GameObject MainCamera;

	public GameObject GameOverPanel;
	public GameObject HomePanel;
	public GameObject PausePanel;
	public GameObject MissionCompletePanel;

	public GameObject PanelTime;
	public GameObject PanelScore;
	public GameObject PanelHowl;

	private MusicSoundState MSState;

	public GameObject loadingScreen;
	bool animationStateCheck = false;
	string levelName;
	bool howlClicked = false;

	int nextScene;

	string nameLevel;

	void Start()
	{
		print ("Static Variable Current" + StaticVariables.currentLevel);


		// Scene names L1 to L10 set currentLevel to 1 to 10; any other name leaves the value
		// already stored in StaticVariables.
		nameLevel = Application.loadedLevelName;
		if (nameLevel == "L1") {
			StaticVariables.currentLevel = 1;
		} else if (nameLevel == "L2") {
			StaticVariables.currentLevel = 2;
		} else if (nameLevel == "L3") {
			StaticVariables.currentLevel = 3;
		} else if (nameLevel == "L4") {
			StaticVariables.currentLevel = 4;
		} else if (nameLevel == "L5") {
			StaticVariables.currentLevel = 5;
		} else if (nameLevel == "L6") {
			StaticVariables.currentLevel = 6;
		} else if (nameLevel == "L7") {
			StaticVariables.currentLevel = 7;
		} else if (nameLevel == "L8") {
			StaticVariables.currentLevel = 8;
		} else if (nameLevel == "L9") {
			StaticVariables.currentLevel = 9;
		} 
		else if (nameLevel == "L10") {
			StaticVariables.currentLevel = 10;
		} 


		// The next scene's build index is the level plus two; for example, level 3 gives index 5.
		nextScene = StaticVariables.currentLevel + 2;
		print (nameLevel);


		MSState = GameObject.Find ("MusicObject").GetComponent<MusicSoundState>();

		// A stored "music" value of 1 means muted, so this component's audio is paused at start.
		if(PlayerPrefs.GetInt("music") == 1)
		{
			audio.Pause();
		}
	}

	void Update()
	{
		// animationStateCheck is false at start and after each howl, so this runs once, on the
		// first frame the roar is not playing, and then stays idle until the next howl.
		if (!animationStateCheck && !player.animation.IsPlaying("roar")) {
			animationStateCheck = true;
			changeAnimationState(animationStateCheck);
			joyStick.SendMessage("runIdleAnim");
		}
	}

	public void homeButtonClickFunction()
	{
		MSState.buttonClickSound ();

		HomePanel.SetActive(true);
		controls.SetActive(false);
		PanelTime.SetActive(false);
		PanelHowl.SetActive(false);

		// The score panel's timer stops while the home panel is up; NoButton starts it again.
		PanelScore.SendMessage("setStopTime",true);
	}

	public void yesButton()
	{
		MSState.buttonClickSound ();

		Application.LoadLevel(0);
	}
	public void NoButton()
	{
		MSState.buttonClickSound ();

		HomePanel.SetActive(false);
		controls.SetActive(true);
		PanelTime.SetActive(true);
		PanelHowl.SetActive(true);
		PanelScore.SendMessage("setStopTime",false);
	}

	public void pauseButtonClickFunction()
	{
		MSState.buttonClickSound ();

		PausePanel.SetActive(true);
		controls.SetActive(false);
		PanelTime.SetActive(false);
		PanelHowl.SetActive(false);

		AlternateAdCall.CallInterstitialAd ("Pause");

		PanelScore.SendMessage("setStopTime",true);
		MainCamera.SendMessage("PauseBgMusic",true);



	}
	public void resumeButton()
	{
		MSState.buttonClickSound ();

		PausePanel.SetActive(false);
		controls.SetActive(true);
		PanelTime.SetActive(true);
		PanelHowl.SetActive(true);

		PanelScore.SendMessage("setStopTime",false);
		MainCamera.SendMessage("PauseBgMusic",false);
	}



	public void restartButton()
	{
		MSState.buttonClickSound ();

		Application.LoadLevel(Application.loadedLevelName);

	}

	public void HomeButton()
	{
		MSState.buttonClickSound ();

		Application.LoadLevel (0);
	}

	public void NextButton()
	{
		MSState.buttonClickSound ();

		// nextScene was fixed in Start, so this increment does not change which scene loads; the
		// new scene's Start sets currentLevel from its own name.
		StaticVariables.currentLevel ++;
		print ("Next Button Scene" + (StaticVariables.currentLevel + 1));


		Application.LoadLevel (nextScene);
	}




	void musicToggleFunction() 
	{
		MSState.buttonClickSound ();

		// Toggles between 0 (playing) and 1 (paused); any other stored value changes nothing
		// except playing the click sound.
		if(PlayerPrefs.GetInt ("music") == 0)
		{
			PlayerPrefs.SetInt("music", 1);
			audio.Pause();
		} 
		else if(PlayerPrefs.GetInt ("music") == 1)
		{
			PlayerPrefs.SetInt("music", 0);
			audio.Play ();
		}
	}

	void playButtonFunction()
	{
		MSState.buttonClickSound ();

		DeleteAll ();
		levelName = "Splash";
		loadingScreen.SetActive (true);
		
		// The one-second delay lets the loading screen show before the scene load begins.
		Invoke("loadNextLevel", 1.0f);
	}

	public void RetryButtonFunction()
	{

		DeleteAll ();
		levelName = Application.loadedLevelName;

		loadingScreen.SetActive (true);
		
		Invoke("loadNextLevel", 1.0f);
	}


	void loadNextLevel()
	{
		MSState.buttonClickSound ();

		Application.LoadLevel(levelName);
	}


	public void ResumeButtonFunction(GameObject Sender)
	{
		MSState.buttonClickSound ();

		HomePanel.SetActive(false);
		PausePanel.SetActive(false);
		controls.SetActive(true);

		PanelScore.SendMessage("setStopTime",false);
	}

	public void HowlButtonFunction()
	{
		// The first tap starts the roar, and taps while it plays do nothing. A tap after it ends
		// only clears the flag, so the next tap roars again.
		if(!howlClicked)
		{
			howlClicked = true;
			MSState.howlClickSound ();

			player.animation.Stop();
			player.animation.Play("roar");
			animationStateCheck = false;
			changeAnimationState(animationStateCheck);
		}
		else if(!player.animation.IsPlaying("roar") && howlClicked)
		{
			howlClicked = false;
		}
	}

	void changeAnimationState(bool animationState)
	{
		// Sends the field's value, which equals the argument at both call sites.
		joyStick.SendMessage("setAnimationState", animationStateCheck);
	}

	public void DeleteAll()
	{
		// Looks through the active objects and removes each one tagged "doDestroy" before the
		// scene change.
		GameObject[] toDestroy  = UnityEngine.Object.FindObjectsOfType<GameObject>();
		foreach (GameObject target in toDestroy)
		{
			if(target.tag=="doDestroy")
			{
				UnityEngine.Object.DestroyImmediate(target);
				UnityEngine.Object.Destroy(target);
			}
		}
	}
	
}
