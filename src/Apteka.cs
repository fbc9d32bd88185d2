/*
 * Drops this object at 3 units per second and moves it back above view when it touches a "delete"
 * or "Player" tagged collider.
 */
using UnityEngine;

public class Apteka : MonoBehaviour {

	private Vector3 pos;
	
	void Start () {
		
		pos = transform.position;
		
	}

	void Update () {
		
		pos.y -= 3.0f * Time.deltaTime;
		
		transform.position = pos;
		
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		
		if(col.gameObject.tag == "delete" || col.gameObject.tag == "Player")
		{
			// The new spot has x in [-7, 7] and y in [9, 13], and it keeps the current depth.
			float x = UnityEngine.Random.Range(-7.0f,7.0f);
			
			float y = UnityEngine.Random.Range(9.0f,13.0f);
			
			pos = new Vector3(x, y, transform.position.z);
			
			transform.position = pos;
		}
		
	}
	
}
