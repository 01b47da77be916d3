/*
 * Scene-persistent MonoBehaviour that shows and hides the remove-ads and rewarded-video panels.
 * Instance finds the scene object on first access and caches it, and the button handlers hand off
 * to AdInitializer and Billing.
 */
using UnityEngine;

public class RemoveAdPrefab : MonoBehaviour 
{

	public int mSceneCounter;
	public GameObject mRemoveAdsMenu;
	public GameObject mRewardedvideoMenu;
	private static RemoveAdPrefab instance;
	public int SceneCounter
	{
		get{ return mSceneCounter;}
		set{ mSceneCounter =value; }
	}
	private RemoveAdPrefab()
	{
	}
	public static RemoveAdPrefab Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<RemoveAdPrefab>();
			}
			return instance;
		}
	}
	void Start()
	{
		DontDestroyOnLoad (gameObject);
	}

	public void ShowRemoveAdsMenu()
	{
		// Shown only while the REMOVE_ADS preference is not 1, so the offer stays hidden after the
		// purchase is recorded.
		if (PlayerPrefsX.GetBool (AppConstants.REMOVE_ADS) == false) {
			mRemoveAdsMenu.SetActive (true);
		}
	}
	public void ShowREwardedvideoMenu()
	{

			mRewardedvideoMenu.SetActive(true);


	}
	public void HideRemoveAdsMenu()
	{
		mRemoveAdsMenu.SetActive (false);
	}

	public void BtnYesRewardedVideo()
	{
		mRewardedvideoMenu.SetActive(false);
		// The panel hides before the video starts; when the callback runs, the object named
		// "2DController" gets onRewardedVideoCompleted.
		AdInitializer.ShowRewardedVideo (() => GameObject.Find ("2DController").SendMessage ("onRewardedVideoCompleted"));
	}
	public void BtnYesRemoveAds()
	{
		// Only a paid purchase removes the ads.
		if (Billing.Purchase (AppConstants.REMOVE_ADS)) {
			GameManager.Instance.remove_ads ();
			HideRemoveAdsMenu ();
		}
	}
}
