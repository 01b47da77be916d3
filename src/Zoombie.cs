/*
 * Moves an enemy toward the object named "Player" and damages it on contact. While GameManager is
 * unpaused it faces the player, walks forward and casts a 3-unit ray ahead. Start sets pauseStatus
 * to true, so nothing moves until other code clears it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Zoombie : MonoBehaviour {


	private int zoombieState;

	private RaycastHit hit;
	private GameObject player;
	public GameObject blood;
	private GameObject bloodPrefab;
	private bool isTextureEnabled;
	private bool isZoombieReached;
	public Slider slider;
	private int playerEnergy;

	// Use this for initialization
	void Start () {
		zoombieState = 0;
		Debug.Log(transform.GetChild(0).name);
		player = GameObject.Find("Player");
		playerEnergy = 50;
		GameManager.Instance.pauseStatus = true;
	}
	
	// Update is called once per frame
	void Update () {
		

		if (GameManager.Instance.pauseStatus == false) 
		{
			transform.LookAt (player.transform);

			// State 0 walks at 2 units per second. Once the enemy reaches the player the state
			// becomes 1, and nothing here sets it back.
			if (zoombieState == 0) {
				transform.Translate (0, 0, 2 * Time.deltaTime);
			}

			if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out hit, 3f)) {
				Debug.DrawLine (transform.position, hit.point, Color.blue); 

			
				// isZoombieReached blocks repeat hits until showBlood clears it a second later, so
				// health of 50 drops to 45 and no further during that second.
				if (hit.collider.gameObject.name == "PlayerHurt" && isZoombieReached == false) {
					Debug.Log ("Player detected..!");
					// Health drops before showBlood, which puts it on the slider at once.
					GameManager.Instance.PlayerHealth = GameManager.Instance.PlayerHealth - 5;
					StartCoroutine (showBlood());
					transform.GetChild (0).GetComponent<Animation> ().Play ("attack1");
				
					zoombieState = 1;
					isZoombieReached = true;


					GameObject.Find("Zombieattack").GetComponent<AudioSource>().Play();


				}
					
			} else {
				Debug.Log ("Nothing detected ..!");
				isTextureEnabled = false;
					
			}
		}

		
	}

	 IEnumerator showBlood()
	{
		blood.SetActive(true);
		slider.value = GameManager.Instance.PlayerHealth;
		yield return new WaitForSeconds (0.5f);
		blood.SetActive(false);
		yield return new WaitForSeconds (0.5f);
		isZoombieReached = false;
	}


}
