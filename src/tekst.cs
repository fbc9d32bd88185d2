using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only sets the starting text, whose target of 100 is the kills needed in GameCont.
/// </summary>
public class tekst : MonoBehaviour {
	
	public Text scoreText;

	void Start () {
		
		scoreText.text = "0/100";
		
	}
	
	void Update () {
		
	}
}
