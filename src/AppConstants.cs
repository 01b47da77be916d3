/*
 * Holds the string keys that other scripts pass to PlayerPrefs and to purchase calls, so the same
 * text names a setting wherever it is read or written; AppConstants itself has no behavior.
 */
using UnityEngine;

public class AppConstants : MonoBehaviour 
{
	// License key copied from your app's Google Play developer profile
	public const string KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	public const string IS_FIRST_TIME 	= "isFirstTime";
	public const string RATING_DIALOG 	= "rating_dialog";
	/// <summary>
	/// Same text as requestDataString and the single productList entry, and GameManager.remove_ads
	/// writes this key through a literal, so all of these must change together.
	/// </summary>
	public const string REMOVE_ADS   	= "cts_unlock_remove_ads";
	public const string TRACK_COUNTER_STRING 		= "trackcounter";

	//PLAYER PREF PREFIX
	public const string Moneyprefix = "Money";
	public const string Fuelvalue = "Fuelvalue";
	public const string WheelValue = "WheelValue";
	public const string EnginValue = "EnginValue";

	//SELLING KEY
	public const string requestDataString = "cts_unlock_remove_ads";
	public const string BUY_200_COINS = "buy_200_coins";
	public const string BUY_300_COINS = "buy_300_coins";
	public const string BUY_500_COINS = "buy_500_coins";
	public const string BUY_1000_COINS = "buy_1000_coins";
	public const string BUY_THIRD_TYRE = "BUY_THIRD_TYRE";
	public const string BUY_FOTH_TYRE ="BUY_FOTH_TYRE";
	public const string THIRD_TYRE = "THIRD_TYR";
	public const string FOTH_TYRE = "FOTH_TYRE";

	public const string SECONDCAR = "SECONDCAR";
	public const string THIRDCAR = "THIRDCAR";
				
	public static string[] productList = { "cts_unlock_remove_ads"};


}
