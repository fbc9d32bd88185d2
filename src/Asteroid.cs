/*
 * Drifts an asteroid down at 1 unit per second while spinning it, and handles trigger contacts by
 * tag. It replaces any enemy it hits, respawns when it touches another "Ast", and spawns an
 * explosion on touching the player or a "yellow" object.
 */
using UnityEngine;

public class Asteroid : MonoBehaviour {

	/// <summary>
	/// Update copies pos into the transform every frame, so any move has to go through pos.
	/// </summary>
	private Vector3 pos;
	public GameObject enemy;
	public GameObject explosion;
	
	void Start () {
		
		float y = UnityEngine.Random.Range(9.0f,20.0f);
		
		float z = UnityEngine.Random.Range(-6.0f,6.0f);
		
		pos = new Vector3(z, y, -20.0f);
		
		transform.position = pos;

	}

	void Update () {
		
		pos.y -= 1.0f * Time.deltaTime;
		
		transform.Rotate(new Vector3(45*Time.deltaTime,0,0));
		
		transform.position = pos;
		
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		
		if(col.gameObject.tag == "Enemy"){
			Destroy(col.gameObject);
			Instantiate(enemy);
		}
		
		if(col.gameObject.tag == "Ast")
		{
			float y = UnityEngine.Random.Range(9.0f,20.0f);
			
			float x = UnityEngine.Random.Range(-6.0f,6.0f);
			
			pos = new Vector3(x, y, -20.0f);
			
			transform.position = pos;
		}
		
		if(col.gameObject.tag == "Player")
		{
			Instantiate(explosion, transform.position, transform.rotation);
		}
		
		if(col.gameObject.tag == "yellow")
		{
			Instantiate(explosion, transform.position, transform.rotation);
		}
		
	}
	
}
