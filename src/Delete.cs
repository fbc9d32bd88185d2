/*
 * Acts as a removal zone: an "Enemy", "Ast" or "as" object that touches it is destroyed and a new
 * one is spawned from the matching prefab.
 */
using UnityEngine;

public class Delete : MonoBehaviour {
	
	public GameObject enemy;
	
	public GameObject asteroidPrefab;
	
	public GameObject extraPrefab;
	
	void OnTriggerEnter2D(Collider2D col)
	{
		
		if(col.gameObject.tag == "Enemy"){
			Destroy(col.gameObject);
			Instantiate(enemy);
		}
		
		if(col.gameObject.tag == "Ast"){
			Destroy(col.gameObject);
			Instantiate(asteroidPrefab);
		}
		
		if(col.gameObject.tag == "as"){
			Destroy(col.gameObject);
			Instantiate(extraPrefab);
		}
		
	}
	
}
