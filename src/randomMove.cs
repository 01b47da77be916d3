using UnityEngine;

public class randomMove : MonoBehaviour {


	private int count;
	// Use this for initialization
	void Start () {

		// move runs every 3 seconds, starting 3 seconds after Start.
		InvokeRepeating ("move",3.0f,3.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void move()
	{
		switch (count)
		{
			case 0:
				GetComponent<Animation>().Play("Idle");
				break;
			case 1:
				GetComponent<Animation>().Play("Eat_Drink");
				break;
		}
		
		// count rises after the switch and resets to 0 once it passes 2.
		count++;
		if(count>2)
			count = 0;
	
	}
}
