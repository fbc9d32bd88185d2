/*
 * Shows the mouse cursor and frees it when the scene starts.
 */
using UnityEngine;

public class CursorUnlocker : MonoBehaviour {

	void Start () {
		
		Cursor.visible = true;
		Cursor.lockState = CursorLockMode.None;
		
	}
	
	void Update () {
		
	}
}
