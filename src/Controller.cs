using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Controller class.
/// This controller receives all communications from the UI and translate the game actions
/// </summary>
public class Controller : MonoBehaviour 
{
	public bool isAccelEnabled;
	public bool isBreakEnabled; 
	public bool isDriveEnabled;
	bool isFuelReserve;

	public GameObject SupportDialog;
	public GameObject RateUsBtn;
	public GameObject MoreFunBtn;
	public GameObject SupportUsBtn;
	public GameObject[] cameraArray;
	public GameObject dashBoard;
	GameObject dialogBox;
	GameObject gameOverText;
	GameObject winText;
	GameObject pauseText;
	GameObject nextLevelBtn;
	GameObject resumeBtnObj;
	GameObject gameStop;
	public GameObject frontWheel;
	public GameObject rareWheel;
	GameObject helpDialog1;
	GameObject helpScreen;
	GameObject level;

	float initialTime;
	float timerTime;
	float lapTime;
	float seconds;
	float fraction;
	string gameStatus;

	bool IsFirstTime;



    /// <summary>
    /// Resumes the game after the help screen.
    /// </summary>
	IEnumerator hideHelpScreen ()
	{
		GameManager.Instance.pauseStatus = false;
		if (GameManager.Instance.selectedMode == 1) {
			GameManager.Instance.startTimer = true;
			GameObject.Find("Boxes").SetActive (false);
		} else {
			yield return new WaitForSeconds (1f);
			yield return new WaitForSeconds (2f);
		}
	}

    /// <summary>
    /// Start this instance.
    /// Initialize variables and hide dialog box 
    /// </summary>
    void Start () 
	{
		IsFirstTime = true;
		GameManager.Instance.NumOfEnemiesHit = 0;
		GameManager.Instance.PlayerHealth = 50;
		Time.timeScale = 1;
		isAccelEnabled = false;
		isBreakEnabled = false;
		isDriveEnabled = true;
		AudioListener.pause = false;
        
		GameManager.Instance.currentCamera = 1;		//for changing the view mode (0 for driver mode, 1 for external mode)
		GameManager.Instance.countingStatus = false;		//for counting items collected (false means no counting)
		GameManager.Instance.pauseStatus = false;			//for game pause
		GameManager.Instance.gameoverStatus = false;		//for game over
		GameManager.Instance.startTimer = false;
		GameManager.Instance.numBoxes = 0;
		dashBoard = GameObject.Find("DashBoard");
		dialogBox = GameObject.Find("DialogBox");
        gameOverText = GameObject.Find("GameOverText");
        resumeBtnObj= GameObject.Find("ResumeBtn");
        winText = GameObject.Find("WinText");
        pauseText = GameObject.Find("PauseText");
		frontWheel = GameObject.Find("WheelFR");
		rareWheel = GameObject.Find("WheelRL");
		helpDialog1 = GameObject.Find("HelpDialog1");
        nextLevelBtn = GameObject.Find("NextButton");
        helpScreen = GameObject.Find("HelpScreen");

        lapTime = 180;
		timerTime = 30;

		isFuelReserve = false;        
        GameManager.Instance.isGameStart = false;
        GameManager.Instance.startTimer = true;       
        initialTime = Time.timeSinceLevelLoad;      
        GameManager.Instance.countingStatus = true;
		GameManager.Instance.isAttackPos = true;
        dialogBox.SetActive(false); 
       
    }

    /// <summary>
    /// Checks for game over or win and updates the killed counter.
    /// </summary>
    void Update ()
    {
        // The IsFirstTime latch makes the game-over or win handling run only once per round;
        // health at or below zero is checked first, so a frame where both conditions hold ends in
        // game over, not a win.
        if (GameManager.Instance.PlayerHealth <= 0 && IsFirstTime)
        {
            IsFirstTime = false;
            gameOver();
        }
        if (GameManager.Instance.NumOfEnemiesHit >= GameManager.Instance.LevelThreshold && IsFirstTime)
        {
            IsFirstTime = false;
            gameWin();
        }
        // This is a scene lookup every frame; the counter reads as hits over threshold, for
        // example "3/10".
        GameObject.Find("ZombieKilled").GetComponent<Text>().text = "" + GameManager.Instance.NumOfEnemiesHit + "/" + GameManager.Instance.LevelThreshold;
    }

    void OnEnable ()
    {
    }

    /// <summary>
    /// Restores the game after a rewarded video has been watched.
    /// </summary>
    public void onRewardedVideoCompleted() 
    {
        // Health is raised to 25 only when it is zero or below, so a revive never lowers health
        // that is already positive.
        if (GameManager.Instance.PlayerHealth <= 0)
        {
            GameManager.Instance.PlayerHealth = 25; 
        }
        Time.timeScale = 1;
        GameManager.Instance.startTimer = true;
        GameManager.Instance.gameoverStatus = false;
        GameManager.Instance.countingStatus = true; 
        gameStatus = null;
        // The dialog texts and buttons hidden by showDialog are turned back on before the dialog
        // is closed, so the next dialog starts from every element being visible.
        winText.SetActive(true); 
        pauseText.SetActive(true);
        resumeBtnObj.SetActive(true);
        nextLevelBtn.SetActive(true);
        dialogBox.SetActive(false);
        // Clearing the latch lets Update detect a second game over or win after the revive.
        IsFirstTime = true;
       
    }

    /// <summary>
    /// Raises the pause button event.
    /// </summary>
    public void pauseButton(){
        GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();		//plays button click sound
		pauseGame();
		if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads")) {
		}
    }

	#region Controller_Input

	/// <summary>
	/// Accelerates vehicle
	/// </summary>
	void AccelDown()
	{
		if(!isGamePaused())
			isAccelEnabled = true;
	}

	/// <summary>
	/// Stops vehicle acceleration
	/// </summary>
	void AccelUp()
	{
		if(!isGamePaused())
			isAccelEnabled = false;
	}
	/// <summary>
	/// Starts the break.
	/// </summary>
	void BreakDown()
	{
		if(!isGamePaused())
			isBreakEnabled = true;
	}
	
	/// <summary>
	/// Stops the break.
	/// </summary>
	void BreakUp()
	{
		if(!isGamePaused())
			isBreakEnabled = false;
	}

	/// <summary>
	/// Drives forward.
	/// </summary>
	void DriveForward()
	{
		if(!isGamePaused())
		{
			// Each press toggles the drive direction, and the knob is animated to match: y 0.28
			// when driving is on, y -0.53 when it is off.
			isDriveEnabled = !isDriveEnabled;

			if(isDriveEnabled == true)
			{
			 	iTween.MoveTo(GameObject.Find("Nob"), iTween.Hash("position", new Vector3(3.38F,0.28F,6.916002F), "islocal", true, "easeType", iTween.EaseType.easeInExpo, "time",0.5f));
			}
			else  
			{
			 	iTween.MoveTo(GameObject.Find("Nob"), iTween.Hash("position", new Vector3(3.38F,-0.53F,6.916002F), "islocal", true, "easeType", iTween.EaseType.easeInExpo, "time",0.5f));
			}
		}
	}

	/// <summary>
	/// Sets the current camera MODE.
	/// </summary>
	void SetCurrentCamera()
	{
		if(!isGamePaused())
		{
			// The counter only ever grows, so its parity picks the view: even shows camera 0 with
			// the dashboard at x -8, odd shows camera 1 with the dashboard at x 0. Start sets it
			// to 1, so the first press switches to camera 0.
			GameManager.Instance.currentCamera++;
			
			if(GameManager.Instance.currentCamera % 2 == 0) 
			{
				cameraArray[0].GetComponent<Camera> ().enabled = true;
				cameraArray[1].GetComponent<Camera>().enabled = false;
				dashBoard.transform.localPosition= new Vector3(-8.0f, 0.0f, 6.0f);
			}
			else if(GameManager.Instance.currentCamera % 2 == 1) 
			{
				cameraArray[0].GetComponent<Camera>().enabled = false;
				cameraArray[1].GetComponent<Camera> ().enabled = true;
				dashBoard.transform.localPosition= new Vector3(0.0f, 0.0f, 6.0f);
			}
		}
	}

	/// <summary>
	/// Drives back.
	/// </summary>
	void DriveBack()
	{
		// Unlike the other inputs, this one does not check isGamePaused.
		isDriveEnabled = false;
	}

	#endregion

	#region Alert_Messages
	
	/// <summary>
	/// Show a notification when the game is over
	/// </summary>
	void gameOver()
	{
		GameManager.Instance.startTimer = false;
		GameManager.Instance.gameoverStatus = true;
		GameManager.Instance.countingStatus = false;	
		gameStatus = "gameover";
		GameObject.Find("GameOverSound").GetComponent<AudioSource>().Play();
		showDialog();
		AdInitializer.ShowGameFaillScreenAdd ();
	}
	
	/// <summary>
	/// displays winner message
	/// </summary>
	void gameWin()
	{
		Debug.Log ("GameWin");
		gameStatus = "win";
		GameManager.Instance.gameoverStatus = true;

        GameObject.Find("WinSound").GetComponent<AudioSource>().Play();
        // currentLevel is raised before the save, so the stored value is compared against the
        // level just unlocked.
        GameManager.Instance.currentLevel++;
        int level = PlayerPrefs.GetInt (AppConstants.TRACK_COUNTER_STRING, 0);
        // The saved track counter only goes up, by one per win, and stops at 10.
        if (level < 10 && GameManager.Instance.currentLevel > level) {          
            ++level;

            PlayerPrefs.SetInt (AppConstants.TRACK_COUNTER_STRING, level);
        }
        showDialog();
		AdInitializer.ShowGameCompleteScreenAdd ();
	}

	/// <summary>
	/// show a pause message
	/// </summary>
	void pauseGame()
	{
		gameStatus = "pause";
		showDialog();
		AdInitializer.ShowGamePausedAdd ();
	}

	/// <summary>
	/// Determines whether is of the following status:game pause, game win or gameover
	/// </summary>
	void showDialog()
	{
		if(gameStatus == "gameover")
		{
            winText.SetActive(false);
            pauseText.SetActive(false);
            resumeBtnObj.SetActive(false);
            nextLevelBtn.SetActive(false);
			hideFeedBackBtn ();
			StartCoroutine(ShowDialouge());
		}
		else if(gameStatus == "win")
		{
            gameOverText.SetActive(false);
			pauseText.SetActive(false);
			resumeBtnObj.SetActive(false);
			showFeedBackBtn ();
            Debug.Log("Current Level "+GameManager.Instance.currentLevel); 
            // Level 11 comes right after winning level 10, the last one the track counter can
            // record, so the next-level button is replaced by the support button.
            if(GameManager.Instance.currentLevel == 11)
            {
                nextLevelBtn.SetActive(false);
                SupportUsBtn.SetActive(true);
            }
            
			StartCoroutine(ShowDialouge());
		}
		else if(gameStatus == "pause")
		{
            winText.SetActive(false);
            gameOverText.SetActive(false);
            nextLevelBtn.SetActive(false);
			hideFeedBackBtn ();
			StartCoroutine(ShowPauseDialog());
		}
	}

	IEnumerator ShowDialouge()
	{
                
                // Dialogs appear 0.5 s after the event; for win and game over, time then stops a
                // further 0.5 s later.
                yield return new WaitForSeconds(0.5f);
		dialogBox.SetActive(true);
		StartCoroutine(pause());

	}
	IEnumerator pause()
	{
		yield return new WaitForSeconds(0.5f);
		// timeScale is set to 0 only after the dialog has been shown, because WaitForSeconds uses
		// scaled time and would not finish once time is stopped.
		Time.timeScale = 0;
	}
	/// <summary>
	/// The pause dialog leaves timeScale unchanged, so the game keeps running behind it until the
	/// player resumes.
	/// </summary>
	IEnumerator ShowPauseDialog()
	{
		yield return new WaitForSeconds(0.5f);
		
		dialogBox.SetActive(true);
	
	}
	#endregion

	#region Button_EventMethods
	
	//BUTTON event functions

	public void hideFeedBackBtn()
	{
		if(GameManager.Instance.currentLevel>=2){
		}
	}
	public void showFeedBackBtn()
	{
		if(GameManager.Instance.currentLevel >= 2)
		{
		}
	}

	public void resumeBtn()
	{
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		GameManager.Instance.pauseStatus = false;
		Time.timeScale = 1;
		AudioListener.pause = false;
		dialogBox.SetActive(false);
		resetFinalDialog();
	}
    
    public void mainMenuBtn()
	{
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();

        AdInitializer.ShowBackToMainMenuScreenAdd();
        Application.LoadLevel(0);
    }
    public void replayBtn()
	{
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		if(gameStatus == "win")
		{
			// After a win currentLevel has already been raised, so it is lowered again to replay
			// the same level.
			GameManager.Instance.currentLevel = GameManager.Instance.currentLevel - 1;
		}
		Application.LoadLevel(Application.loadedLevel);
        
    }
    public void NextBtn()
	{
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		// The scene loaded is currentLevel + 1, which assumes each level's scene index is one
		// above its level number.
		Application.LoadLevel(GameManager.Instance.currentLevel + 1);
        
    }

    /// <summary>
    /// Resets the final dialog.
    /// Makes win,gameover and pause messages to visible
    /// </summary>
    void resetFinalDialog()
    {
        winText.SetActive(true); 
        gameOverText.SetActive(true);
        pauseText.SetActive(true);
        nextLevelBtn.SetActive(true);
    }

	#endregion

	#region Other_Methods
	
	/// <summary>
	/// Determines whether this instance is game paused.
	/// </summary>
	/// <returns><c>true</c> if this instance is game paused; otherwise, <c>false</c>.</returns>
	public bool isGamePaused()
	{
		if (GameManager.Instance.pauseStatus || GameManager.Instance.gameoverStatus) {			
			return true;
		}

		return false;
	}

	IEnumerator loadBoxes(int num)
	{
		Debug.Log ("Box number "+num);
		GameObject.Find ("Box"+num).SetActive(false);
		GameManager.Instance.numBoxes++;
		GameObject.Find("BoxSound").GetComponent<AudioSource>().Play();
		// Every third box collected resets the count and, after 2 s, restarts the timer from the
		// current level time.
		if (GameManager.Instance.numBoxes==3) {
			GameManager.Instance.numBoxes = 0;
			yield return new WaitForSeconds (2f);
			GameManager.Instance.startTimer = true;			
			initialTime = Time.timeSinceLevelLoad;		
			GameManager.Instance.countingStatus = true;
		}
	}

	IEnumerator showNotification(GameObject gameObj)
	{
		yield return new WaitForSeconds(2.0f);

	}

	/// <summary>
	/// Stops the environment, after wait process or after the dialog has finished showing.
	/// </summary>
	void stopEnvironment()
	{
		Debug.Log ("Stop Environment called!");
		Time.timeScale = 0;
		if(gameStatus == "pause")
		{
			if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads")){
			}
		}
		else
		{

			if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads")){
			}
		}
	}

	/// <summary>
	/// Resumes the environment.
	/// </summary>
	void resumeEnvironment()
	{
		Time.timeScale = 1;
	}

	#endregion

	/// <summary>
	/// moves the map indicator in a zoom in and out effect
	/// </summary>
	void levelMapIndicator()
	{
		GameManager.Instance.ZoomInOutModifier(GameObject.Find("Pin"), 0.5f, 40f, 1.0f, 40f);
	}

	/// <summary>
	/// Shows the dialogbox after given wait time
	/// </summary>
	/// <returns>The dialogafterwait.</returns>
	IEnumerator showDialogafterwait()
	{
		// A 0-second wait still yields until the next frame.
		if(gameStatus == "pause")
			yield return new WaitForSeconds(0.0f);
		else
			yield return new WaitForSeconds(3.0f);
		// When the tween finishes, iTween calls stopEnvironment on this object, which freezes
		// time.
		iTween.MoveTo(dialogBox, iTween.Hash("position", new Vector3(0.0f, 0.0f, 0.0f), "islocal", true, "easeType", iTween.EaseType.easeInExpo, "time", 0.5f, "onComplete", "stopEnvironment", "oncompletetarget", this.gameObject));	
	}

	void OnApplicationPause(bool pauseStatus)
	{
	}

	public void rateUsBtn(){
		Application.OpenURL ("market://details?id=" + Application.bundleIdentifier);
	}

	public void moreFunBtn(){
		Application.OpenURL ("market://search?q=pub:" + Application.companyName);
	}

	public void supportGame(){
		SupportDialog.SetActive(true);
	}

	public void giveDonation(){
        SupportDialog.SetActive(false);
	}

	public void noThanksBtn(){
		SupportDialog.SetActive(false);
	}

}
