/*
 * Draws a 30-pixel marker for the object it sits on during OnGUI: above its projected point when
 * that is on screen, otherwise pinned inside a border band in the object's direction. Nothing is
 * drawn while camObject is inactive, or once animalCollided(true) has arrived, which AnimalHit
 * sends to the animal it hits.
 */
using UnityEngine;

public class AnimalPointer : MonoBehaviour
	{
		public Texture targetArrow;
		public Camera cam;
		public GameObject camObject;

		private Vector2 pivot;
		private Vector3 screenPos;
		public float angle;
		private Rect rect2;
		private Rect rect;

		private bool collisionCheck;
		void Start()
		{
			
		}

		void OnGUI()
		{
		    if(camObject.activeSelf == false)
		    {
		    	return;
		    }
		
			if(collisionCheck)
			{
				return;
			}
			
			if (gameObject != null)
			{
				screenPos = cam.WorldToScreenPoint(transform.position);
				
				if (screenPos.z > 0 && screenPos.x >0 && screenPos.x < Screen.width && screenPos.y > 0 && screenPos.y < Screen.height)
				{
					// GUI y runs down from the top while screen y runs up, so the point is flipped
					// and then raised 50 pixels.
					rect = new Rect(screenPos.x, Screen.height -screenPos.y - 50, 30, 30);
				    pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
				    GUI.DrawTexture(rect, targetArrow);
				}
				else
				{
					if(screenPos.z <0 ){
					   	
					   	// A point behind the camera projects mirrored, so negating it makes the
					   	// marker fall on the correct side.
					   	screenPos *= -1;
					}
					
					Vector3 screenCenter = new Vector3(Screen.width,Screen.height,0) / 2;
					screenPos -= screenCenter;
					float angle = Mathf.Atan2(screenPos.y,screenPos.x);
					angle-= 90 * Mathf.Deg2Rad;
					
					float cos = Mathf.Cos(angle);
					float sin = -Mathf.Sin(angle);
					screenPos = screenCenter + new Vector3(sin * 150,cos * 150,0);
					float m = cos / sin;
					
					Vector3 borderAreaScreenCenter = screenCenter * 0.9f;
					
					// m is the slope y/x of the direction from the centre; the point goes on the
					// top or bottom band, then is clamped to the side band, e.g. on 800x600 the
					// band is (360,270), slope 0.5 gives x 540, clamped to (360,180), then
					// (760,480) after adding the centre.
					if(cos >0)screenPos = new Vector3(borderAreaScreenCenter.y / m, borderAreaScreenCenter.y,0);
					else screenPos = new Vector3(-borderAreaScreenCenter.y / m, -borderAreaScreenCenter.y,0);
					
					if(screenPos.x > borderAreaScreenCenter.x)screenPos = new Vector3(borderAreaScreenCenter.x,borderAreaScreenCenter.x * m, 0);
					else if(screenPos.x < -borderAreaScreenCenter.x)screenPos = new Vector3(-borderAreaScreenCenter.x, -borderAreaScreenCenter.x * m);
					
					screenPos += screenCenter;
					rect2 = new Rect(screenPos.x, Screen.height - screenPos.y, 30, 30);
					pivot = new Vector2(rect2.xMin + rect2.width * 0.5f, rect2.yMin + rect2.height * 0.5f);
					 GUI.DrawTexture(rect2, targetArrow);
				}
			}
		}

		/// <summary>
		/// To check whether animal and player collided
		/// </summary>
		/// <param name='collided'>
		/// If set to <c>true</c> collided.
		/// </param>
		void animalCollided(bool collided)
		{
			collisionCheck = collided;
		}
	}
