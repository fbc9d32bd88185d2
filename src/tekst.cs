using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only sets the starting text, whose target of 25 differs from the 100 kills needed in GameCont.
/// </summary>
public class tekst : MonoBehaviour {
	
	public Text scoreText;

	void Start () {
		
		scoreText.text = "0/25";
		
	}
	
	void Update () {
		
	}
}
