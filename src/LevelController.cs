/*
 * Ends a level when setKilledValue reports its target kill count: 2 on L1, 3 on L2, 4 on L3 and 5
 * on L4 to L10, each requiring both StaticVariables.currentLevel and the loaded scene name to
 * match. Levels 1 to 9 hide the play controls, stop the score panel's timer by message, show the
 * level-complete panel, send ShowUnityVideo to a scene object and raise the stored Level
 * preference. Level 10 instead sets isGameComplete and hides both next buttons, without the
 * message or preference write. Start pauses the music when the music preference is 1.
 */
using UnityEngine;

public class LevelController : MonoBehaviour
{

    public GameObject Controls;
    public GameObject HowlButton;
    public GameObject HomePause;
    public GameObject LevelComplete;
    public GameObject nextbutton;
    public GameObject scorePanel;
    public GameObject scoreTime;
    /// <summary>
    /// Read once in Start; each check below pairs it with a level number, so a scene loaded with a
    /// mismatched currentLevel completes in none of them.
    /// </summary>
    private string nameLevel;

    void Start()
    {
        print(StaticVariables.currentLevel);
        nameLevel = Application.loadedLevelName;
	
        // PlayerPrefs.GetInt returns 0 for a missing key, so audio pauses only when music was
        // stored as exactly 1.
        if(PlayerPrefs.GetInt("music") == 1)
		{
			audio.Pause();
		}
    }

	//To mute music on Pause Menu
	 private void PauseBgMusic(bool isPause)
	 {
		if (isPause)
		{
			audio.Pause();
		}
        else
        {
        	audio.Play();
        }
  	 }

    void Update()
    {
    }

    /// <summary>
    /// Each check uses exact equality, so the panel appears on the kill that reaches the target;
    /// e.g. on L2 the third kill sends 3 and completes, while a fourth would send 4 and match
    /// nothing.
    /// </summary>
    void setKilledValue(int killCount)
    {
        if (StaticVariables.currentLevel == 1 && nameLevel == "L1" && killCount == 2)
        {
            Controls.SetActive(false);
            HowlButton.SetActive(false);
            HomePause.SetActive(false);
            scorePanel.SendMessage("setStopTime", true);
            scoreTime.SetActive(false);
            LevelComplete.SetActive(true);
            // Needs a scene object named UnityAds: GameObject.Find returns null otherwise and the
            // SendMessage call throws.
            GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
            // Only the "Level" key is written, and never lowered; unlockedLevel is just read back
            // from "UnlockedLevel" here.
            PlayerPrefs.SetInt("Level", Mathf.Max(1, PlayerPrefs.GetInt("Level")));
            StaticVariables.unlockedLevel = PlayerPrefs.GetInt("UnlockedLevel");
        }

        if (StaticVariables.currentLevel == 2 && nameLevel == "L2" && killCount == 3)
        {
            Controls.SetActive(false);
            HowlButton.SetActive(false);
            HomePause.SetActive(false);
            scorePanel.SendMessage("setStopTime", true);
            scoreTime.SetActive(false);
            LevelComplete.SetActive(true);
			GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
            // Max keeps the highest level recorded, e.g. a stored 5 stays 5 after replaying level
            // 2, while a stored 1 becomes 2.
            PlayerPrefs.SetInt("Level", Mathf.Max(2, PlayerPrefs.GetInt("Level")));
            StaticVariables.unlockedLevel = PlayerPrefs.GetInt("UnlockedLevel");
        }

        // Logs every count on L3 but completes only at 4.
        if (StaticVariables.currentLevel == 3 && nameLevel == "L3" )
        {
        	print("Kill Count " + killCount);
			if(killCount == 4)
			{
	            Controls.SetActive(false);
	            HowlButton.SetActive(false);
	            HomePause.SetActive(false);
	            scorePanel.SendMessage("setStopTime", true);
	            scoreTime.SetActive(false);
	            LevelComplete.SetActive(true);
	    		GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
	            PlayerPrefs.SetInt("Level", Mathf.Max(3, PlayerPrefs.GetInt("Level")));
	            StaticVariables.unlockedLevel = PlayerPrefs.GetInt("UnlockedLevel");
        	}
        }

        if (StaticVariables.currentLevel == 4 && nameLevel == "L4" && killCount == 5)
        {
            Controls.SetActive(false);
            HowlButton.SetActive(false);
            HomePause.SetActive(false);
            scorePanel.SendMessage("setStopTime", true);
            scoreTime.SetActive(false);
            LevelComplete.SetActive(true);
			GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
            PlayerPrefs.SetInt("Level", Mathf.Max(4, PlayerPrefs.GetInt("Level")));
            StaticVariables.unlockedLevel = PlayerPrefs.GetInt("UnlockedLevel");
        }

        if (StaticVariables.currentLevel == 5 && nameLevel == "L5" && killCount == 5)
        {
            Controls.SetActive(false);
            HowlButton.SetActive(false);
            HomePause.SetActive(false);
            scorePanel.SendMessage("setStopTime", true);
            scoreTime.SetActive(false);
            LevelComplete.SetActive(true);
			GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
            PlayerPrefs.SetInt("Level", Mathf.Max(5, PlayerPrefs.GetInt("Level")));
            StaticVariables.unlockedLevel = PlayerPrefs.GetInt("UnlockedLevel");
        }

        if (StaticVariables.currentLevel == 6 && nameLevel == "L6" && killCount == 5)
        {
            Controls.SetActive(false);
            HowlButton.SetActive(false);
            HomePause.SetActive(false);
            scorePanel.SendMessage("setStopTime", true);
            scoreTime.SetActive(false);
            LevelComplete.SetActive(true);
			GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
            PlayerPrefs.SetInt("Level", Mathf.Max(6, PlayerPrefs.GetInt("Level")));
            StaticVariables.unlockedLevel = PlayerPrefs.GetInt("UnlockedLevel");
        }

        if (StaticVariables.currentLevel == 7 && nameLevel == "L7" && killCount == 5)
        {
            Controls.SetActive(false);
            HowlButton.SetActive(false);
            HomePause.SetActive(false);
            scorePanel.SendMessage("setStopTime", true);
            scoreTime.SetActive(false);
            LevelComplete.SetActive(true);
			GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
            PlayerPrefs.SetInt("Level", Mathf.Max(7, PlayerPrefs.GetInt("Level")));
            StaticVariables.unlockedLevel = PlayerPrefs.GetInt("UnlockedLevel");
        }

        if (StaticVariables.currentLevel == 8 && nameLevel == "L8" && killCount == 5)
        {
            Controls.SetActive(false);
            HowlButton.SetActive(false);
            HomePause.SetActive(false);
            scorePanel.SendMessage("setStopTime", true);
            scoreTime.SetActive(false);
            LevelComplete.SetActive(true);
			GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
            PlayerPrefs.SetInt("Level", Mathf.Max(8, PlayerPrefs.GetInt("Level")));
            StaticVariables.unlockedLevel = PlayerPrefs.GetInt("UnlockedLevel");
        }

        if (StaticVariables.currentLevel == 9 && nameLevel == "L9" && killCount == 5)
        {
            Controls.SetActive(false);
            HowlButton.SetActive(false);
            HomePause.SetActive(false);
            scorePanel.SendMessage("setStopTime", true);
            scoreTime.SetActive(false);
            LevelComplete.SetActive(true);
			GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
            PlayerPrefs.SetInt("Level", Mathf.Max(9, PlayerPrefs.GetInt("Level")));
            StaticVariables.unlockedLevel = PlayerPrefs.GetInt("UnlockedLevel");
        }

        if (StaticVariables.currentLevel == 10 && nameLevel == "L10" && killCount == 5)
        {
            Controls.SetActive(false);
            HowlButton.SetActive(false);
            HomePause.SetActive(false);
            scorePanel.SendMessage("setStopTime", true);
            scoreTime.SetActive(false);
            StaticVariables.isGameComplete = true;
            LevelComplete.SetActive(true);
            nextbutton.SetActive(false);
            // Level complete must have a child named "Next_CButton", or FindChild returns null and
            // this throws.
            LevelComplete.transform.FindChild("Next_CButton").gameObject.SetActive(false);
        }
    }
}
