/*
 * Keeps the object on terrain each frame by casting along its local down axis from range units
 * above it, against layer 8 only. A hit on an object tagged Terrain snaps the object to the hit
 * height; when nothing is found within range plus half a unit, it falls at 15 units per second.
 */
using UnityEngine;

public class GravityScript : MonoBehaviour {
	
	public float range=10f;
	private float speed=15f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit hit; 
		int layerMask = 1 << 8;
		
		Vector3 dir = new Vector3(transform.position.x,transform.position.y+range,transform.position.z);
		if(Physics.Raycast (dir, transform.TransformDirection(Vector3.down),out hit, range, layerMask))
		{
			if(hit.transform.tag.Equals("Terrain")) 
			{	
				// With range 10 and y 5 the ray starts at 15; a hit 9 down sets y to 6, and since
				// 9 is under 9.5 the object then rises one more unit.
				transform.position = new Vector3(transform.position.x, dir.y - hit.distance, transform.position.z);	
				if(hit.distance<range-0.5)
				{
					transform.Translate( Vector3.up);
				}
			}	
		}
		else 
		{	
			dir = new Vector3(transform.position.x,transform.position.y+range,transform.position.z);
			if(!Physics.Raycast (dir, transform.TransformDirection(Vector3.down),out hit, range+0.5f, layerMask))
				transform.Translate( Vector3.down *speed*Time.deltaTime);	
		}
	}
}
