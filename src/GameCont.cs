/*
 * Runs a 90-second round and shows the score and the elapsed time on UI texts. The timer counts
 * while the ship's stop flag and this object's own flag are both true. Enemies raise the score
 * through addScore. The round ends when the ship sets los, when the time reaches 90, or when the
 * score reaches 100. Either ending shows the end panel and loads scene 0 three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class GameCont : MonoBehaviour {

	public int score;
	
	private float time;
	
	public Text scoretext;
	
	public Text czas;
	
	private int seconds;
	
	public Text kills;
	
	public Text czasek;
	
	public ShipMove playerShip;
	
	public GameObject won;
	
	public GameObject lost;
	
	public GameObject backdrop;
	
	public GameObject endPanel;
	
	bool stop;
	
	public GameObject gamec;
	
	GameObject apteczka;
	
	GameObject[] enemies;
	
	void Start () {
		
		// The ship is found by its "Player" tag, and Update reads playerShip every frame, so the
		// scene needs that object.
		gamec = GameObject.FindWithTag("Player");
		if(gamec != null){
			playerShip = gamec.GetComponent<ShipMove>();
		}
		if(playerShip == null){
			Debug.Log("Bug");
		}
		
		score = 0;
		UpdateScore();
		
		time = 0;
		seconds = 0;
		stop = true;
		
		endPanel.SetActive(false);
		backdrop.SetActive(false);
		lost.SetActive(false);
		won.SetActive(false);
	}

	void Update () {
		
		apteczka = GameObject.FindGameObjectWithTag("apteczka");
		
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
		
		if(playerShip.stop == true && stop == true){
			time += Time.deltaTime;
			// The cast truncates, so 89.9 s shows as 89.
			seconds = (int)time;
			czas.text = seconds.ToString() + "/90";
			czasek.text = "Time: " + seconds.ToString();
		}
		
		if(playerShip.los == true || time >= 90){
			endPanel.SetActive(true);
			backdrop.SetActive(true);
			lost.SetActive(true);
			StartCoroutine("sek");
		}
		
		// Winning destroys the ship, every "Enemy" found this frame and the pickup, then sets stop
		// to false, which freezes the timer.
		if(score >= 100){
			Destroy(gamec);
			foreach(var d in enemies)
                {
                     DestroyObject(d);
                }
			Destroy(apteczka);
			stop = false;
			endPanel.SetActive(true);
			backdrop.SetActive(true);
			won.SetActive(true);
			StartCoroutine("sek");
		}
	}

    void UpdateScore() {
        scoretext.text = score.ToString() + "/100";
		kills.text = score.ToString() + "/100";
    }

    public void addScore(int add) {
        score += add;
        UpdateScore();
    }
	
	IEnumerator sek(){
		
		yield return new WaitForSeconds(3);
		
		SceneManager.LoadScene(0);
	}
	
}
