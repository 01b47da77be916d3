/*
 * Turns AudioLisner on in Awake when the "SoundOn" preference is 0, which is also what a missing
 * key reads as, and off otherwise.
 */
using UnityEngine;
using UnityEngine.UI;



public class SoundControllerInWholeGame : MonoBehaviour
{
	public AudioSource AudioLisner;
	void Awake()
	{
		if (PlayerPrefs.GetInt ("SoundOn") == 0)
		{
			AudioLisner.enabled = true;
		}
		else
		{
			AudioLisner.enabled = false;
		}
	}

	void Update()
	{
	}

}
