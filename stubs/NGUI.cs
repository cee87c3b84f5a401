// Stand-in for the NGUI widgets that the scripts touch: a button's sprite name and a label's text. Nothing is drawn;
// the example's `tap` does what NGUI's touch handling would: it runs the button's wired handler.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public string normalSprite;
}

public class UILabel : MonoBehaviour
{
	public string text;
}
