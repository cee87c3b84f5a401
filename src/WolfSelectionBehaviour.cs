/*
 * Runs the wolf selection screen. Start hides Back, hooks handlers to the three DialogButton touch
 * events and loads the wolf texture from Resources. Play starts the howl animation and sound and
 * hides the arrows. Through chained Invokes, it shows the loading screen 3 s later and loads the
 * LevelSelection scene 1 s after that.
 */
using UnityEngine;

public class WolfSelectionBehaviour : MonoBehaviour 
{
	private MusicSoundState  MSState;
	public int totalLevel = 10;
	public GameObject nextButton;
	public GameObject prevButton;
	public GameObject playButton;
	/// <summary>
	/// Page counter, kept between 1 and totalLevel by the Next and Prev handlers, which also switch
	/// the arrow buttons on and off.
	/// </summary>
	private int currentLevel = 1;
	public GameObject wolfText;
	public GameObject loadingScreen;
// Use this for initialization
void Start () 
{
		prevButton.SetActive(false);
		MSState = GameObject.Find("MusicObject").GetComponent <MusicSoundState>();
		nextButton.GetComponent<DialogButton>().TouchDown_Click_Event += nextBtnFunction;
		prevButton.GetComponent<DialogButton>().TouchDown_Click_Event += prevBtnFunction;
		playButton.GetComponent<DialogButton>().TouchDown_Click_Event += playFunction;
		wolfText.transform.renderer.material.mainTexture = Resources.Load("Animals/STANDARD WOLF/TEXTURES/STANDARD_WOLF_A",typeof(Texture)) as Texture;
}
	
	// Update is called once per frame
void Update () 
{
	
}

void playFunction(GameObject sender)
{
		MSState.buttonClickSound();
		MSState.AudioCheckSound(1);
		// The Animation component is taken from the object two parents above wolfText.
		wolfText.transform.parent.transform.parent.animation.Play("howl");
		prevButton.SetActive(false);
		nextButton.SetActive(false);
		Invoke("replace",3);
}

void replace()
{
		loadingScreen.SetActive(true);
		Invoke("loadNextLevel",1);
}

void loadNextLevel()
{
		print ("12322");
		Application.LoadLevel ("LevelSelection");
}

void nextBtnFunction(GameObject sender)
{
	MSState.buttonClickSound();
	// Trace with totalLevel 10: from page 9, Next moves to 10 and hides itself, and Prev then
	// shows Next again.
	if (currentLevel == totalLevel) {
		nextButton.SetActive(false);
	
	} else {
		prevButton.SetActive(true);
		currentLevel++;
	
		if (currentLevel == totalLevel) {
			nextButton.SetActive(false);
			}
			}
}

void prevBtnFunction(GameObject sender)
{
	MSState.buttonClickSound();
	if (currentLevel == 1) {
		prevButton.SetActive(false);
	} else {
		nextButton.SetActive(true);
		currentLevel--;
		if (currentLevel == 1) {
			prevButton.SetActive(false);
		}
	}
}
}
