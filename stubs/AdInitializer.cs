// Stand-in for AdInitializer, the game's ad network, which is not here: each call prints the ad it
// would show.
using UnityEngine;

public class AdInitializer
{
	public static void ShowGameFaillScreenAdd () => Debug.Log ("ad: game fail screen");
	public static void ShowGameCompleteScreenAdd () => Debug.Log ("ad: game complete screen");
	public static void ShowGamePausedAdd () => Debug.Log ("ad: game paused");
	public static void ShowBackToMainMenuScreenAdd () => Debug.Log ("ad: back to main menu");

	// No ad network here: the video counts as watched at once.
	public static void ShowRewardedVideo (System.Action onWatched)
	{
		Debug.Log ("ad: rewarded video");
		onWatched ();
	}
}
