/*
 * Moves this object around an iTween path each frame and keeps a run clip playing on the separate
 * animated transform.
 */
using UnityEngine;


public class AnimalRunning:MonoBehaviour {

	public iTweenPath path;
	public float percentage     = 0;

	public Transform AnimalAnim;

	public float speed = 0.003f;
	
	// Use this for initialization
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (AnimalAnim.tag == "Stag") {
				
				// IsPlaying guard keeps the clip from restarting every frame; only the "Stag" tag
				// gets its own clip.
				if (!AnimalAnim.animation.IsPlaying("Running Stag"))
				{
					AnimalAnim.animation.Play("Running Stag");
				}
				
			} else {
				if (!AnimalAnim.animation.IsPlaying("run"))
				{
					AnimalAnim.animation.Play("run");
				}	
				
			}
	
	
		// Step is per frame: at 0.003, 334 frames reach 1.
		percentage += speed;
		iTween.PutOnPath(gameObject, iTweenPath.GetPath(path.name), percentage);
		// Faces a point 0.05 further along the path.
		transform.LookAt(iTween.PointOnPath(iTweenPath.GetPath(path.name), percentage+0.05f));
		// Resetting to 0 loops the run.
		if (percentage >= 1){
			percentage = 0; 
		}
	
	}
	
}
