using UnityEngine;

/// <summary>
/// Lives on the joyStick object under controls. It moves and turns the player from the joystick's
/// axes, and plays "run" while the player moves and "idle" when it stops, while GamePlayTapBehaviour
/// allows it to change the clip. It holds still while StaticVariables.game_Pause is set.
/// </summary>
public class JoyStickBehaviour : MonoBehaviour
{
	public GameObject player;
	public float speed = 12f;
	private bool animationState = true;

	void Update()
	{
		if (StaticVariables.game_Pause)
		{
			return;
		}

		float x = Input.GetAxis("Horizontal");
		float z = Input.GetAxis("Vertical");
		bool moving = x != 0 || z != 0;
		if (moving)
		{
			player.transform.Translate(x * speed * Time.deltaTime, 0, z * speed * Time.deltaTime, Space.World);
			player.transform.LookAt(player.transform.position + new Vector3(x, 0, z));
			if (animationState && !player.animation.IsPlaying("run"))
			{
				player.animation.Play("run");
			}
		}
		else if (StaticVariables.isHorseMoving && animationState)
		{
			runIdleAnim();
		}
		StaticVariables.isHorseMoving = moving;
	}

	/// <summary>
	/// False while the roar plays, so the joystick leaves the player's clip alone.
	/// </summary>
	void setAnimationState(bool state)
	{
		animationState = state;
	}

	void runIdleAnim()
	{
		player.animation.Play("idle");
	}
}
