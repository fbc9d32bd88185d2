/*
 * Spawns Shot at this object's position and rotation once a second, after a one-second delay.
 */
using UnityEngine;

public class EnemyShot : MonoBehaviour {

	public GameObject Shot;

	void Start (){
        InvokeRepeating("Inst", 1f, 1f);
    }

	
	void Update (){
		
	}
	
	private void Inst(){
		
		Instantiate(Shot, transform.position, transform.rotation);
		
	}
}
