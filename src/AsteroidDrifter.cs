/*
 * Drifts and spins like Asteroid but at depth 194, and responds only to "Ast" contacts, by
 * respawning.
 */
using UnityEngine;

public class AsteroidDrifter : MonoBehaviour {

	private Vector3 pos;
	
	void Start () {
		
		float y = UnityEngine.Random.Range(4.0f,12.0f);
		
		float z = UnityEngine.Random.Range(-8.0f,8.0f);
		
		pos = new Vector3(z, y, 194.0f);
		
		transform.position = pos;

	}

	void Update () {
		
		pos.y -= 1.0f * Time.deltaTime;
		
		transform.Rotate(new Vector3(45*Time.deltaTime,0,0));
		
		transform.position = pos;
		
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "Ast")
		{
			// The respawn height range of 4 to 80 is much wider than the starting range of 4 to
			// 12, so later arrivals are spread over a longer time.
			float y = UnityEngine.Random.Range(4.0f,80.0f);
			
			float x = UnityEngine.Random.Range(-6.0f,6.0f);
			
			pos = new Vector3(x, y, 194.0f);
			
			transform.position = pos;
		}
		
	}
	
}
