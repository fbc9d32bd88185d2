/*
 * Drives the player ship. Each frame it slides the ship by horizontal mouse motion within ±boundX,
 * fires from the left or right gun on a mouse click, and checks health. Contact with "yellow",
 * "Ast" or "Enemy" objects costs 5 health, and a pickup adds 10. At zero health the ship explodes,
 * clears the enemies and the pickup, and sets los for GameCont.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShipMove : MonoBehaviour {

	public float boundX;
	
	private Vector3 pos;
	
	public GameObject shot;
	
	public GameObject explosionPrefab;
	
	private Vector3 leftGun;
	
	private Vector3 rightGun;
	
	public AudioSource strzal;
	
	public AudioClip ostrzal;
	
	public Text healt;
	
	public GameObject enemy;
	
	public Text scoreText;
	
	public int score;
	
	private int health = 100;
	
	public GameObject aste;
	
	/// <summary>
	/// stop stays true while the ship is alive, and GameCont advances its timer only while it is
	/// true.
	/// </summary>
	public bool stop;
	
	GameObject[] enemies;
	
	GameObject apteczka;
	
	public bool los;
	
	public bool won;

	void Start () {
		pos = transform.position;
		
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;
		
		// The round starts with four enemies; collisions elsewhere spawn replacements as enemies
		// are removed.
		Instantiate(enemy);
		Instantiate(enemy);
		Instantiate(enemy);
		Instantiate(enemy);
		
		stop = true;
	}
	
	void Shot(){
		
		// GetMouseButtonDown is true only in the frame of the press, so holding a button gives one
		// shot.
		if(Input.GetMouseButtonDown(0)){
			strzal.PlayOneShot(ostrzal);
			Instantiate(shot, leftGun, transform.rotation);
		}
		
		if(Input.GetMouseButtonDown(1)){
			strzal.PlayOneShot(ostrzal);
			Instantiate(shot, rightGun, transform.rotation);
		}
		
	}
	
	void ShowCursor(){
		if(Input.GetKeyDown(KeyCode.Q)){
			Cursor.visible = true;
			Cursor.lockState = CursorLockMode.None;
		}
	}

	void Update () {
		
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
		
		// The gun points sit 0.6 units to either side of the ship's centre and are recomputed
		// before firing.
		leftGun = new Vector3(transform.position.x-0.6f,transform.position.y,transform.position.z);
		rightGun = new Vector3(transform.position.x+0.6f,transform.position.y,transform.position.z);
		
		Shot();
		
		ShowCursor();
		
        float ruch = Input.GetAxis("Mouse X");


        // Mouse delta is already a distance per frame, so it takes a fixed scale (7 times a
        // 0.02 s frame) and not frame time, and is then clamped to the bounds.
        transform.position += Vector3.right * ruch * 0.02f * 7;

        float x = transform.position.x;
		
        x = Mathf.Clamp(x, -boundX, boundX);

        transform.position = new Vector3(x, transform.position.y, transform.position.z);
	
		checkLost();
		
		apteczka = GameObject.FindGameObjectWithTag("apteczka");
		
	}

	void checkLost(){
		
		// This check runs every frame. Destroy takes effect only at the end of the frame, so the
		// explosion still uses the ship's last position.
		if(health <= 0)
		{
			Destroy(gameObject);
			
			Instantiate(explosionPrefab,transform.position, transform.rotation);
			
			foreach(var e in enemies)
                {
                     DestroyObject(e);
                }
			Destroy(apteczka);
			
			stop = false;
			
			los = true;
			
		}
		
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "yellow"){
			health -= 5;
			healt.text = health.ToString() + "%";
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag == "Ast"){
			health -= 5;
			healt.text = health.ToString() + "%";
			Destroy(col.gameObject);
			Instantiate(aste);
		}
		if(col.gameObject.tag == "Enemy"){
			health -= 5;
			healt.text = health.ToString() + "%";
			Destroy(col.gameObject);
			Instantiate(enemy);
		}
		if(col.gameObject.tag == "apteczka"){
			// Each pickup adds 10 with no upper limit, so 100 becomes 110.
			health += 10;
			healt.text = health.ToString() + "%";
		}
	}
	
}
