using UnityEngine;

public class Trigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col) 
	{

		print ("22222222");

		// Only colliders tagged "Animal" end the game.
		if (col.gameObject.tag == "Animal")
		{
			print ("000001");
			// Needs an active object named "2DController" with a gameOver receiver, since Find
			// returns null otherwise.
			GameObject.Find ("2DController").SendMessage ("gameOver");
		}

	}

}
