/*
 * Drives a sound-settings dialog with two toggles, music and button sound, each stored as an int
 * preference where 0 means on. Start hides the dialog and matches the buttons and audio sources to
 * the saved values. Each click handler flips its preference and swaps the on and off buttons. The
 * "SoundOn" key is shared with SoundControllerInWholeGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundSettings : MonoBehaviour
{
	//===========Sound Settings:
	public GameObject SoundSettingDialogue;
	public GameObject MusicOnButton;
	public GameObject MusicOffButton;
	public AudioSource MusicAudioSource;

	public GameObject SoundOnButton;
	public GameObject SoundOffButton;
	public AudioSource SoundAudioSource;
	bool isSoundOn = true;
	bool isButtonSoundOn = true;

	// Use this for initialization
	void Start () 
	{

		SoundSettingDialogue.SetActive (false);
		// A missing key reads as 0, so music starts enabled on a fresh install.
		if (PlayerPrefs.GetInt ("SoundOn")==0)
		{
			MusicOnButton.SetActive (true);
			MusicOffButton.SetActive (false);
			MusicAudioSource.enabled = true;
		}
		else
		{
			MusicOnButton.SetActive (false);
			MusicOffButton.SetActive (true);
			MusicAudioSource.enabled = false;
		}

		if (PlayerPrefs.GetInt ("ButtonSoundOn")==0)
		{
			SoundOnButton.SetActive (true);
			SoundOffButton.SetActive (false);
			SoundAudioSource.enabled = true;
		}
		else
		{
			SoundOnButton.SetActive (false);
			SoundOffButton.SetActive (true);
			SoundAudioSource.enabled = false;
		}
	}
		
	// Update is called once per frame
	void Update () 
	{
	}

	public void SoundOnOffButtonOnClick()
	{
		// The saved value decides the new state, so the toggle matches what Start showed even
		// after a scene reload.
		if (PlayerPrefs.GetInt ("SoundOn")==0) 
		{
			isSoundOn= false;
			MusicOnButton.SetActive (false);
			MusicOffButton.SetActive (true);
			PlayerPrefs.SetInt ("SoundOn",1);
			MusicAudioSource.enabled = false;
		}
		else
		{
			isSoundOn = true;
			MusicOnButton.SetActive (true);
			MusicOffButton.SetActive (false);
			PlayerPrefs.SetInt ("SoundOn",0);
			MusicAudioSource.enabled = true;
		}
	}

	public void ButtonSoundOnOffButtonOnClick()
	{
		// Follows the same pattern as the music toggle, on the "ButtonSoundOn" key and
		// SoundAudioSource.
		if (PlayerPrefs.GetInt ("ButtonSoundOn")==0) 
		{
			isButtonSoundOn = false;
			SoundOnButton.SetActive (false);
			SoundOffButton.SetActive (true);
			PlayerPrefs.SetInt ("ButtonSoundOn",1);
			SoundAudioSource.enabled = false;
		}
		else
		{
			isButtonSoundOn = true;
			SoundOnButton.SetActive (true);
			SoundOffButton.SetActive (false);
			PlayerPrefs.SetInt ("ButtonSoundOn",0);
			SoundAudioSource.enabled = true;
		}
	}

	public void DoneButtonOnClick()
	{	SoundSettingDialogue.SetActive (false);
	}

	public void SettingButtonOnClick()
	{
		SoundSettingDialogue.SetActive (true);
	}
		

}
