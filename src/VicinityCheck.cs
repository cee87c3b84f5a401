/*
 * Makes an animal flee along an iTweenPath while the player is near and idle once the player
 * leaves. Each frame Update measures the player distance, and while the animal is not already
 * moving, a player within ScareDist in front of it flips orientChange, which picks whether
 * moveAnimalForward or moveAnimalReverse moves percentage along the path. Both movers start the
 * run animation and scare audio, widen ScareDist from 30 to 50 while running and return to idle
 * once the player is beyond it. stopTweenState(true), which AnimalHit sends to the animal it hits,
 * halts both.
 */
using UnityEngine;

public class VicinityCheck : MonoBehaviour
{
    public float speed = 0.003f;
    public GameObject player;

    public float ScareDist = 30f;

    iTweenPath path;

    public float percentage;
    bool istween = false;
    private bool isStopTween = false;
    float dist = 0f;
    AudioSource audioScareComponent;
    public GameObject pathGameObj;
    bool orientChange = false;
    public AnimationClip IdleAnimation;
    public AnimationClip RunningAnimation;
    void Start()
    {
        path = pathGameObj.GetComponentInChildren<iTweenPath>();
        audioScareComponent = gameObject.GetComponent<AudioSource>();
    }

    void Update()
    {
        dist = Vector3.Distance(player.transform.position, transform.position);

        Vector3 targetDir = transform.position - player.transform.position;
        // targetDir points from the player to the animal, so its angle to -forward equals the
        // angle between the animal's facing and the player; under 100 degrees means the player is
        // roughly ahead.
        float angle = Vector3.Angle(-transform.forward, targetDir);
        
        if (!istween && Mathf.Abs(angle)<100f)
        {
            if (dist <= ScareDist)
            {
                Debug.Log("target is in front of me");
                print("Orientation " + orientChange);
                
                // Toggling only while not tweening means one approach flips direction once, since
                // the mover sets istween true in the same frame.
                orientChange = !orientChange;
            }
                
            
           
        }
        
        if(!orientChange)
        {
        	moveAnimalForward();
        }
        else if(orientChange)
        {
        	
        	moveAnimalReverse();
            
        }
        
    }

    void moveAnimalForward()
    {
        if (!isStopTween)
        {
            if (dist <= ScareDist)
            {
            	print("Forward");
                //CrossFadeAnimation
                if (animation.IsPlaying(IdleAnimation.name))
                {
                    animation.Stop(IdleAnimation.name);
                }

                if (!animation.isPlaying)
                {
                    animation.Play(RunningAnimation.name);
                }
                
                audioScareComponent.enabled = true;
                ScareDist = 50;
                istween = true;
                // percentage grows by speed each frame rather than by elapsed time: 0.003 per
                // frame takes about 333 frames per lap, and it resets to 0 on reaching 1 so the
                // animal loops.
                percentage = percentage + speed;
                iTween.PutOnPath(this.gameObject, iTweenPath.GetPath(path.name), percentage);
                // Faces a point 0.05 further along the path so the animal looks where it is going.
                transform.LookAt(iTween.PointOnPath(iTweenPath.GetPath(path.name), percentage + 0.05f));
                if (percentage >= 1.0f)
                {
                    percentage = 0; //Make animal go in loop
                }

            }
            else if (istween)
            {
                iTween.Pause();

                //CrossFadeAnimation
                if (animation.IsPlaying(RunningAnimation.name))
                {
                    animation.Stop(RunningAnimation.name);
                    animation.Play(IdleAnimation.name);
                }

                // Running starts within 30 but stops only beyond 50, so a player at 40 keeps a
                // running animal moving but does not start an idle one.
                ScareDist = 30;
                audioScareComponent.enabled = false;
                istween = false;
            }
        }
    }
    
    
    void moveAnimalReverse()
    {
        if (!isStopTween)
        {
            if (dist <= ScareDist)
            {
            	print("backwards");
                //CrossFadeAnimation
                if (animation.IsPlaying(IdleAnimation.name))
                {
                    animation.Stop(IdleAnimation.name);
                }

                if (!animation.isPlaying)
                {
                    animation.Play(RunningAnimation.name);
                }
            
                // Wraps to the end before stepping back, so 0 becomes 0.997 with the default
                // speed.
                if(percentage <= 0)
                {
                	percentage = 1;
                }
            
                audioScareComponent.enabled = true;
                ScareDist = 50;
                istween = true;
                percentage = percentage - speed;
                iTween.PutOnPath(this.gameObject, iTweenPath.GetPath(path.name), percentage);
                transform.LookAt(iTween.PointOnPath(iTweenPath.GetPath(path.name), percentage - 0.05f));
            }
            else if (istween)
            {
                iTween.Pause();

                //CrossFadeAnimation
                if (animation.IsPlaying(RunningAnimation.name))
                {
                    animation.Stop(RunningAnimation.name);
                    animation.Play(IdleAnimation.name);
                }

                ScareDist = 30;
                audioScareComponent.enabled = false;
                istween = false;
            }
        }
    }
    
    
	/// <summary>
	/// Stops the tween state.
	/// </summary>
	/// <param name='tweenState'>
	/// If set to <c>true</c> tween state.
	/// </param>
    void stopTweenState(bool tweenState)
    {
        isStopTween = tweenState;
    }
}
