using UnityEngine;

/// <summary>
/// A button that answers on touch-down rather than on release: NGUI sends OnPress(true) when it is
/// touched, and listeners of TouchDown_Click_Event get this button's GameObject.
/// </summary>
public class DialogButton : MonoBehaviour
{
	public event System.Action<GameObject> TouchDown_Click_Event;

	void OnPress(bool isDown)
	{
		if (isDown && TouchDown_Click_Event != null)
		{
			TouchDown_Click_Event(gameObject);
		}
	}
}
