/*
 * Starts an enemy at a random spot near the top and moves it down at 4 units per second. A hit by
 * a "blue" object or the player adds to GameCont's score and makes it explode. A "delete" zone or
 * an "Ast" removes it, and touching another enemy moves it to a new spot.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	
	private Vector3 pos;
	
	public GameObject enemy;
	
	/// <summary>
	/// Each kill adds points + 1 to the score, because the field is raised before addScore and the
	/// enemy is destroyed right after; with points at 0, a kill adds 1.
	/// </summary>
	public int points;
	
	private GameCont gameCont;
	
	public GameObject explosion;
	
	public GameObject asteroidPrefab;
	
	void Start () {
		GameObject gameControllerObject = GameObject.FindWithTag("Game");
		if(gameControllerObject != null){
			gameCont = gameControllerObject.GetComponent<GameCont>();
		}
		// Without the tagged "Game" object gameCont stays null, and the addScore call below then
		// throws.
		if(gameCont == null){
			Debug.Log("Bug");
		}
		
		float x = UnityEngine.Random.Range(-6.0f,6.0f);
		
		float y = UnityEngine.Random.Range(7.0f,8.0f);
		
		pos = new Vector3(x, y, transform.position.z);
		
        transform.position = pos;
	}

	void Update () {
		
		pos.y -= 4.0f * Time.deltaTime;
		
        transform.position = pos;
		
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		
		if(col.gameObject.tag == "delete"){
			Destroy(gameObject);
		}
		
		if(col.gameObject.tag == "blue" || col.gameObject.tag == "Player"){
			// The ship replaces an enemy that rams it; one shot down is replaced here.
			if(col.gameObject.tag == "blue"){
				Instantiate(enemy);
			}
			points += 1;
			gameCont.addScore(points);
			Instantiate(explosion, transform.position, transform.rotation);
			Destroy(gameObject);
			
		}
		
		// Moving it to a new random spot keeps two enemies from staying on top of each other.
		if(col.gameObject.tag == "Enemy"){
			float x = UnityEngine.Random.Range(-6.0f,6.0f);
			
			float y = UnityEngine.Random.Range(7.0f,8.0f);
			
			pos = new Vector3(x, y, transform.position.z);
		
			transform.position = pos;
		}
		
		if(col.gameObject.tag == "Ast")
		{
			Instantiate(explosion, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
	
}
