/*
 * Button handlers that either confine the cursor and load a scene by its build index, or quit the
 * application.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class Menage : MonoBehaviour {

	public void clicko(int num){
		Cursor.visible = true;
		Cursor.lockState = CursorLockMode.Confined;
		SceneManager.LoadScene(num);
	}
	
	public void exitt(){
		Application.Quit();
	}
}
