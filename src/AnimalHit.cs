/*
 * Plays an attack sequence when this object collides with an animal tagged Zebra, Hippo, Stag or
 * Bear. The collision handler pauses play through the shared StaticVariables flags, swaps to a
 * close-up camera, slows time to 0.2, reports the kill count and 50 points by message, and
 * schedules the later steps with Invoke. Meanwhile Update drives MoveTowardsTarget, which slides
 * the player toward the struck animal until it is within reach. resumeGame, the last scheduled
 * step, undoes the pause, camera swap and time scale and clears collided so another hit can start
 * a new sequence.
 */
using UnityEngine;
using System.Collections;
 
public class AnimalHit : MonoBehaviour
{
	public AudioClip attackSequence;
    public Camera VideoCam;
    public Camera MainCam;
    public GameObject redBlood;
    public GameObject TargetBlood;
    public GameObject Player;
    public GameObject scoreTime;
    private MusicSoundState MSState;
    /// <summary>
    /// The animal of the sequence in progress; every delayed step reads it, so it must stay set
    /// until resumeGame runs.
    /// </summary>
    private GameObject ani;
    /// <summary>
    /// collided blocks new sequences until resumeGame clears it, and Jump keeps Update calling
    /// MoveTowardsTarget until the player is close.
    /// </summary>
    private bool collided, Jump;
    private GameObject bloodSpat;
	public GameObject controls;
    /// <summary>
    /// Counts sequences started by this component and is not reset here, so it is the running total
    /// sent to setKilledValue.
    /// </summary>
    private int killCount;
 
    void Start() 
	{
		MSState = GameObject.Find("MusicObject").GetComponent<MusicSoundState>();
	}
	
    void Update()
    {
        if (Jump)
        {
            MoveTowardsTarget();
        }
    }
 
    void OnCollisionEnter(Collision animal)
    {
		if(animal.gameObject.tag	== "Zebra" || animal.gameObject.tag == "Hippo" || animal.gameObject.tag == "Stag" || animal.gameObject.tag == "Bear")
		{
	      if (!collided)
	      {
	      	 Jump = true;
	      	 audio.PlayOneShot(attackSequence);
	         StaticVariables.isHorseAnimatingJumporRearUp = true;
	         StaticVariables.game_Pause = true;
	         ani = animal.gameObject; //hitting animal
	         killCount += 1;
	         print("killed " + killCount);
	         MainCam.SendMessage("setKilledValue",killCount);
	         
	         scoreTime.SendMessage("setScore",50);
	
	         // The hit animal needs a child named khoon; FindChild returns null otherwise and the
	         // gameObject access throws.
	         bloodSpat = ani.transform.FindChild("khoon").gameObject;
	
	         VideoCam.enabled = true;
	         MainCam.enabled = false;
	
			 controls.SetActive(false);
	        
	
	        // Places the close-up camera 10 units out on x and z and 13 up from the animal, e.g.
	        // an animal at (5,0,5) gives (15,13,15); localPosition matches this world point only
	        // while the camera has no parent.
	        Vector3 pos = new Vector3(ani.transform.position.x+10, ani.transform.position.y+13, ani.transform.position.z+10);
	        VideoCam.transform.localPosition=pos;
	        VideoCam.transform.LookAt(ani.transform);
	
	        Player.transform.LookAt(ani.transform);
	        collided = true;
	        // Invoke delays run on scaled time, so at 0.2 they stretch fivefold and resumeGame at
	        // 2.2 comes after about 11 real seconds.
	        slowMo();
	        ani.SendMessage("animalCollided", collided);
	        // Needs a CapsuleCollider on the animal; turning it off stops the same animal from
	        // colliding again.
	        animal.gameObject.GetComponent<CapsuleCollider>().enabled = false;
	        
	        Player.animation.Play("jumpAttack");
	        
	        //Stop tween of Animal Scared prefab
	        animal.gameObject.SendMessage("stopTweenState", true);
	        iTween.Stop(animal.gameObject);
	        
	        Invoke("bloodSplash", 0.4f);
	        
	        //Invoke If Collides with Zebra
	        if(animal.gameObject.tag == "Zebra")
	        {
	        	Invoke("animalDeadZebraAnimation", 0.4f);
	        }
	        //Invoke If Collides with Hippo
	        else if(animal.gameObject.tag == "Hippo")
	        {
	        	Invoke("animalDeadHippoAnimation", 0.4f);
	        }
	        //Invoke If Collides with Stag
	        else if(animal.gameObject.tag == "Stag")
	        {
	        	Invoke("animalDeadStagAnimation", 0.4f);
	        }
	        //Invoke If Collides with Bear
	        else if(animal.gameObject.tag == "Bear")
	        {
	        	Invoke("animalDeadBearAnimation", 0.4f);
	        }
	        
	       
	        
	        // With the 0.4 second steps above, the order is splash and death animation, then blood
	        // spreading at 0.8, idle at 0.85, roar at 1.5 and resume at 2.2.
	        Invoke("playerChangeAnimation",0.85f);
	        Invoke("playerRoar", 1.5f);
	        Invoke("bloodFall", 0.8f);
	        Invoke("resumeGame",2.2f);
	    }
		}
 
    }
    
    private void animalDeadBearAnimation()
    {
    	Player.transform.LookAt(ani.transform);
    	ani.gameObject.animation.Play("Dead_Bear");
        StaticVariables.isStandAnimRunning = true;
    }
    
     private void animalDeadZebraAnimation()
    {
    	Player.transform.LookAt(ani.transform);
    	ani.gameObject.animation.Play("death");
        StaticVariables.isStandAnimRunning = true;
    }
    
    private void animalDeadStagAnimation()
    {
    	Player.transform.LookAt(ani.transform);
    	ani.gameObject.animation.Play("Dead Stag");
        StaticVariables.isStandAnimRunning = true;
    }
    
    private void animalDeadHippoAnimation()
    {
    	Player.transform.LookAt(ani.transform);
   	 	ani.gameObject.animation.Play("death");
        StaticVariables.isStandAnimRunning = true;
    }
    
    void slowMo()
    {
        Time.timeScale = 0.2f;
    }
    
    void playerChangeAnimation()
    {
    	Player.animation.Play("idle");
    }
    void playerRoar()
    {
    	
    	MSState.howlClickSound();
        Player.animation.Play("roar");
    }
    
    void resumeGame()
    {
    	// Keeps only the yaw, dropping any tilt the LookAt calls gave the player when the animal
    	// stood higher or lower.
    	Player.transform.rotation = Quaternion.Euler(0, Player.transform.eulerAngles.y, 0);
    	StaticVariables.isStandAnimRunning = false;
        StaticVariables.isHorseAnimatingJumporRearUp = false;
        StaticVariables.game_Pause = false;
		controls.SetActive(true);
        collided = false;
        Time.timeScale = 1f;
        VideoCam.enabled = false;
        MainCam.enabled = true;
    }
    
    void bloodFall()
    {
    	bloodSpat.SetActive(true);
		Vector3 bloodScaleTo = new Vector3(0.22f, 0.22f, 0.22f);
	    float BloodSpeed = 6;
        Hashtable args = new Hashtable();
        args.Add("scale", bloodScaleTo);
        args.Add("time", BloodSpeed);
        args.Add("easeType", "easeInOutExpo");
	    iTween.ScaleTo(bloodSpat, args);
    }
    
    void bloodSplash()
    {
    	GameObject obj = (GameObject)Instantiate(redBlood, TargetBlood.transform.position, ani.transform.rotation);
	    Destroy(obj, 1f);
    }
    
    private void MoveTowardsTarget()
    {
        if (!Jump)
            return;

        // dist is how far the player's own collider bounds reach toward the animal, so the stop
        // test allows for the player's size: with the bounds surface 2 units out, the player stops
        // once the animal is within 6.1.
        Vector3 col = Player.collider.ClosestPointOnBounds(ani.transform.position);
		float dist = Vector3.Distance(Player.transform.position, col);
        
		if ( Vector3.Distance(Player.transform.position, ani.transform.position) <= (dist + 4.1f) )
		{
			Jump = false;
			return;
		}
		else
		{
			 float speed = 18;
			 Vector3 target = ani.transform.position;
			 Vector3 you = Player.transform.position;
			if(Vector3.Distance(you, target) > .1f){ //to avoid the error when both are at exactly the same position
	                StaticVariables.isStandAnimRunning = true;
			    	StaticVariables.isHorseAnimatingJumporRearUp = true;
	                  StaticVariables.game_Pause = true;
			        Vector3 dir = target - you;
			        dir.Normalize();    
			        // Moves 18 units per second of scaled time, which at the 0.2 time scale is 3.6
			        // units per real second.
			        Player.transform.Translate(dir.x * speed * Time.deltaTime, dir.y * speed * Time.deltaTime,dir.z * speed * Time.deltaTime, Space.World);
			}
		}
    }
}
