/*
 * Plain C# singleton holding game state that outlives scene loads, because the static instance is
 * not tied to any scene. Scripts read and write its public fields directly, and it also records
 * the remove-ads purchase and starts looping scale tweens.
 */
using UnityEngine;

public class GameManager 
{
	private static GameManager instance;

	public bool isGameStart = false;

	public int LevelThreshold = 100;

	public int PlayerHealth = 50;
	public int NumOfEnemiesHit = 0 ;

	public bool isAttackPos = true;

	public int currentCamera = 0;
	public Camera camera;

	public float steerAngle =0;

	public int timerTime = 0;
	public int Money =0;

	public int mainMenuAdsCounter;
	public int finalSceneAdsCounter;

	public int NoPassenger = 2;

	public int numBoxes = 0;

	public int SelSceneAdsCounter;

	/// <summary>
	/// Fuel, wheel and engine values start at 250, and LockInApps seeds the saved fuel preference
	/// with 250 on first run.
	/// </summary>
	public float FuelValue = 250.0f;
	public float WheelValue = 250.0f;
	public float EnginValue = 250.0f;
	public float ConstValue = 25.0f;

	public bool isNextLevelLoaded = false;

	public bool IsFirstTimeADMob = false;

	public bool isTheifCaught = false;

	/// <summary>
	/// timer.Start picks its countdown from this value, so the default of 2 gives 37 seconds.
	/// </summary>
	public int currentLevel = 2;
	public int numoflevel;
	public int selectedTrack=1; // 0 : Track1 , 1: Track2 , 2:Track3
	public int selectedMode = 2;//1 : Easy, 0 : Medium, 2 : Hard
	public int pessngertobeactive =1;
	public bool ChangeVelocity;

	public int selectedCar = 1;

	public bool IsFirstTime = true;

	public bool helpEnable =  true;

	public int numofwhite = 1;
	public int taximodel= 1;
	public int Fuelrunning = 250;
	public bool isbreakenable = true;
	public int controlls = 1;

	public int MapChange = 1;
	public int dropdown = 1;
	public int Texturenum=2;

	public bool isReqProduct = false;

	/// <summary>
	/// Private, so Instance is the only way to get an object.
	/// </summary>
	GameManager()
	{
	}
	
	/* Function to return the single instance of GameManager */
	public static GameManager Instance
	{
		get
		{
			// Created on first access, and the same object is then returned for the rest of the
			// run.
			if (instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}



	public bool levelwin =false;

	public int speedcar;

	public int chartboostCounter;
	public bool isChartBoostEnable;
	
	public int score;
	private GameObject gameSound;

	public float levelprogress = 0.0f;
	public float Assinglevelprogress = 0.0f;

	public int addCounter;

	public bool restoreButtonClicked = false;

	public bool pauseStatus = false;

	public bool gameoverStatus = false;
	public bool startTimer = false;

		public bool countingStatus = false;
	public bool gameoverhitground = false;

	public int seconSceneAdsCounter;
	public int firstSceneAdsCounter;

	public int numofpessenger = 0;

	public bool taskcomplete = false;

	public bool ispessangerloaded = false;

	public bool leveltrue = false;

	public bool pessengertrue =false;

	public bool left = false;
	public bool right = false;

	public GameObject pessnger;

	public GameObject tutroil;
	public GameObject whitespot;
	public GameObject redspot;
	public GameObject pessngerinto;

	public void remove_ads()
	{
		// Writes the key that RemoveAdPrefab reads through AppConstants.REMOVE_ADS, and
		// PlayerPrefsX stores it as 1.
		PlayerPrefsX.SetBool("cts_unlock_remove_ads",true);
	}	
	
	public void ZoomInOutModifier(GameObject pGameObject, float pTime, float pScaleValueX, float pScaleValueY, float pScaleValueZ )
	{
		// iTween loops the scale between its current value and the given x, y, z, with each leg
		// taking pTime seconds, until it is stopped.
		iTween.ScaleTo(pGameObject, iTween.Hash("x", pScaleValueX, "y", pScaleValueY,
		                                        "z", pScaleValueZ, "time", pTime, 
		                                        "loopType", iTween.LoopType.pingPong));
	}
	
}
