/*
 * Counts myTimer down each frame, shows it as minutes and seconds on myLabel, and once it reaches
 * zero schedules callGameOver, which leaves the LION character idle, zeroes the label and swaps
 * the timer, howl and control panels for the game-over panel. setStopTime freezes the countdown,
 * and setScore adds points to a total mirrored into StaticVariables.mScore and scoreLabel.
 */
using UnityEngine;


public class TimerScores : MonoBehaviour
{
    public GameObject gameOverPanel;
	public GameObject timerPanel;
	public GameObject howlPanel;
	public GameObject controls;
    int oldT = 0;       // previous integer time
    int newT = 0;       // new integer time
    bool stopTime = false;
    
    int score = 0;
    GameObject playerChar;
    public UILabel myLabel;
    public UILabel scoreLabel;
    public float myTimer=10;

    void Start()
    {
        print( "??" + gameObject.name );
        playerChar = GameObject.Find("LION");
        
        PelderixAdSdk.MelrovikAds.destroyBanners();
              
    }

    void Update()
    {
        if (stopTime == true)
            return;

        if (myTimer > 0)
        {
            // Clamping at 0 lets the test below see exactly zero on one frame; after that myTimer
            // > 0 fails, so callGameOver is scheduled once. The format shows 65.5 as 1:05 and 10
            // as 0:10.
            myTimer = Mathf.Max(myTimer - Time.deltaTime, 0);

            int minutes = Mathf.FloorToInt(myTimer / 60F);
            int seconds = Mathf.FloorToInt(myTimer - minutes * 60);
            string niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);

            myLabel.text = niceTime;
            if (myTimer <= 0)
            {
                Invoke("callGameOver", 0.2f);
                
                print( "Seconds" + seconds );
            }
        }

    }
    void timeUpdate()
    {
        newT = (int)Time.timeSinceLevelLoad;
    }

    void setStopTime(bool stop)
    {
        stopTime = stop;
    }

    void setScore(int inGameScore)
    {

        // score lives in this component; three messages of 50, as AnimalHit sends per kill, show
        // 150.
        score = score +inGameScore;
        StaticVariables.mScore = score ;
        scoreLabel.text = string.Format("{0}", StaticVariables.mScore);

    }
    void callGameOver()
    {
    	GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
        //Animal Stopping
    
        playerChar.animation.Stop();
        playerChar.animation.Play("idle");
      
      
      	//reset to Zero
        myLabel.text = string.Format("{0:0}:{1:00}",0,0);
        
        gameOverPanel.SetActive(true);
        timerPanel.SetActive(false);
		howlPanel.SetActive(false);
		controls.SetActive(false);
    }
}
