/*
 * Scrolls a background down at 3 units per second and moves it 61 units up when it touches a
 * "zderz" trigger.
 */
using UnityEngine;

public class RuchGry : MonoBehaviour {

	private Vector3 pos;
	
	public GameObject back;
	
	void Start () {
		
		pos = transform.position;
		
	}

	void Update () {
		
		pos.y -= 3.0f * Time.deltaTime;
		
		transform.position = pos;
		
	}
	
	void OnTriggerEnter2D(Collider2D col){
		
		if(col.gameObject.tag == "zderz"){
		
			pos.y += 61.0f;
		
			Debug.Log("1");
		}
		
	}
	
}
