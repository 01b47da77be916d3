/*
 * Counts down the round time on a UI Text, with the starting time picked in Start from
 * GameManager.currentLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour {

	float timeLeft;
	Text text;

	void Awake () 
	{
		// The Text is cached in Awake, before Start or any Update uses it.
		text = GetComponent<Text>();
	}

	// Use this for initialization
	void Start () 
	{
		// Levels 1 to 10 map to 30 through 65 seconds; any other level leaves timeLeft at 0, so
		// the first Update ends the round.
		if (GameManager.Instance.currentLevel == 1)
		{
			timeLeft = 30.0f;
		}
		if (GameManager.Instance.currentLevel == 2)
		{
			timeLeft = 37.0f;
		}
		if (GameManager.Instance.currentLevel == 3)
		{
			timeLeft = 43.0f;
		}
		if (GameManager.Instance.currentLevel == 4)
		{
			timeLeft = 50.0f;
		}
		if (GameManager.Instance.currentLevel == 5)
		{
			timeLeft = 55.0f;
		}
		if (GameManager.Instance.currentLevel == 6)
		{
			timeLeft = 59.0f;
		}
		if (GameManager.Instance.currentLevel == 7)
		{
			timeLeft = 62.0f;
		}
		if (GameManager.Instance.currentLevel == 8)
		{
			timeLeft = 63.0f;
		}
		if (GameManager.Instance.currentLevel == 9)
		{
			timeLeft = 64.0f;
		}
		if (GameManager.Instance.currentLevel == 10)
		{
			timeLeft = 65.0f;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		timeLeft -= Time.deltaTime;
		// F0 rounds, so 29.6 seconds left shows "00 : 30".
		text.text =  "00 : " + timeLeft.ToString ("F0");
		// Below one second the round ends by sending gameOver to "2DController", once.
		if (timeLeft < 1) 
		{
			GameObject.Find ("2DController").SendMessage ("gameOver");
			enabled = false;
		}
	}
}
