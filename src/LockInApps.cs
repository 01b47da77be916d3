/*
 * Seeds saved preferences once: the IS_FIRST_TIME flag is missing on a fresh install, and it is
 * set here so later Starts skip the block.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		if(!PlayerPrefsX.GetBool(AppConstants.IS_FIRST_TIME,false))
		{
			PlayerPrefsX.SetBool(AppConstants.IS_FIRST_TIME,true);
			PlayerPrefsX.SetBool(AppConstants.REMOVE_ADS, false);
			PlayerPrefs.SetInt(AppConstants.RATING_DIALOG, 0);
			PlayerPrefs.SetInt(AppConstants.TRACK_COUNTER_STRING, 1);
			// Tyre unlocks are kept as the string "False" rather than through PlayerPrefsX.
			PlayerPrefs.SetString(AppConstants.THIRD_TYRE, "False");
			PlayerPrefs.SetString(AppConstants.FOTH_TYRE, "False");
			PlayerPrefs.SetFloat(AppConstants.Fuelvalue, 250.0f);
			PlayerPrefs.SetFloat(AppConstants.Moneyprefix, 0.0f);
		}
	}
}
