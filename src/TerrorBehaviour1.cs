using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// This class controls the zoombie behavior
/// </summary>

public class TerrorBehaviour1 : MonoBehaviour
{
	private bool isFirstTime;
	private bool isHide;

	/// <summary>
	/// Shooting.
	/// </summary>
	public string shootStyle = "ShootForward"; // ShootStand, ShootPos, ShootForward
	public float rotationSpeed = 5f;
	public float moveSpeed = 2f;
	public float rotInterpolation = 10f;
	public float shotRange = 100f;
	public float shotDelay = 0.50f;
	public float shootAccuracy = 1.5f;
	public int enemyLevel;
	private int currentPathType;
	private int currentPathNo;
	private int currentcommandno;
	Transform[] waypoints;
	private int waypointId;
	private bool moveFlag;
	public string IdleactName;
	public Transform[] attackwaypoints1,attackwaypoints2,attackwaypoints3;
	private float tmpMoveSpeed;
	private float pauseT;
	private bool pauseFlag;
	private float setPauseTime;
	public bool autoattackplayerflag;
	public GameObject bullet;
	public Transform shotPos;
	public AudioSource shotAudio;
	public Transform target;
	private bool startaction;
	private bool shotFlag;
	private bool inRange;
	private bool shotFirstTime;
	private bool idleFirstTime;
	private bool isHideEnabled;
	private CharacterController characterCtrl;
	private Transform myTransform;
	public Slider slider;
	public GameObject blood;
	private Vector3 direction;
	private Vector3 forward;
	private float speedModifier;
	private int cnt;
	private float distance;
	private int shootcount;
	private string animName;
	private float moveSpd;

	/// <summary>
	/// this enum defines the different states:
	/// - Idle
	/// - Runawayable
	/// - Hidable
	/// - Agressive
	/// </summary>
	enum State
	{
		Idlle, Runawayable, Hidable, Agressive
	};

	/// <summary>
	/// default state at the current time is now Idle
	/// </summary>
	State currentState = State.Idlle;
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		currentState = State.Idlle;
		
		// Any attack flag set in the Inspector is cleared, so attacking begins only through
		// setAttack.
		if (autoattackplayerflag) {
			autoattackplayerflag = false;
		}

		characterCtrl = GetComponent<CharacterController> ();
		myTransform = transform;
		isFirstTime = true;
		isHideEnabled = true;
		shotFirstTime = false;
	}

	/// <summary>
	/// Setting the attack animation.
	/// </summary>
	public void setAttack ()
	{
		autoattackplayerflag = true;
		StartCoroutine ("AttackPlayer");
	}

	/// <summary>
	/// Idles the action.
	/// </summary>
	/// <param name="IdleactName">Idle act name.</param>
	void IdleAction (string IdleactName)
	{
		GetComponent<Animation> ().CrossFade (IdleactName);
		waypointId = 0;
		print (currentPathNo + ":" + currentPathType);
		StartCoroutine (CheckingAction ());
	}

	/// <summary>
	/// Checkings the action. Waits for 8 seconds before allowing movement
	/// </summary>
	IEnumerator CheckingAction ()
	{
		// The wait uses scaled time, so it stalls while timeScale is 0.
		yield return new WaitForSeconds (8.0F);
		moveFlag = true;
		currentPathType++;
	
	}

	/// <summary>
	/// Gets the curcommand no.
	/// </summary>
	/// <returns>The curcommand no.</returns>
	public int getCurcommandNO ()
	{
		return currentcommandno;
	}

	/// <summary>
	/// Gets the curpath no.
	/// </summary>
	/// <returns>The curpath no.</returns>
	public int getCurpathNO ()
	{
		return currentPathNo;
	}
	

	/// <summary>
	/// for pausing the enemies
	/// </summary>
	/// <param name="pauseTime">Pause time.</param>
	public void SetPauseAnimation (float pauseTime)
	{
		pauseT = pauseTime;
		pauseFlag = true;
		setPauseTime = Time.time;		
		GetComponent<Animation> ().enabled = false;
		tmpMoveSpeed = moveSpeed;
		// The current speed is kept in tmpMoveSpeed so it can be restored after the pause.
		moveSpeed = 0;
	}

	// Update is called once per frame
	void Update ()
	{
		// The animation and the speed come back once the pause has passed.
		if (pauseFlag && Time.time - setPauseTime >= pauseT) {
			pauseFlag = false;
			GetComponent<Animation> ().enabled = true;
			moveSpeed = tmpMoveSpeed;
		}
		// Walks the chosen waypoints in turn, facing each.
		if (moveFlag && waypointId < waypoints.Length) {
			direction = waypoints [waypointId].position - myTransform.position;
			direction.y = 0;
			if (direction.magnitude < 0.2f) {
				waypointId++;
			} else {
				myTransform.rotation = Quaternion.LookRotation (direction);
				characterCtrl.Move (direction.normalized * moveSpeed * Time.deltaTime);
			}
		}
	}

	
	/// <summary>
    /// Shot animation changes method
    /// </summary>
    /// <returns></returns>
	IEnumerator ShotAnimChange()
	{
		GetComponent<Animation>().Play("ShootForward");
		
		yield return new WaitForSeconds(0.5f);
	}

	/// <summary>
    /// idle animation changes method
    /// </summary>
	IEnumerator IdleAnimChange()
	{
		GetComponent<Animation>().CrossFade("LookAround2");

		yield return new WaitForEndOfFrame();
	}

	IEnumerator ShotAction ()
	{
		yield return new WaitForSeconds (Random.Range (shotDelay, shotDelay + 2.0f));
		shotFlag = false;
	}

	IEnumerator AttackPlayer ()
	{
		shootcount = 0;
		// The loop runs once per physics step for as long as a target is set.
		while (target != null) {
	
				
			Vector3 vt = new Vector3 (target.position.x, myTransform.position.y, target.position.z);
			myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (vt - myTransform.position), rotInterpolation * Time.deltaTime);

			distance = Vector3.Distance (target.position, myTransform.position);
		
			if (distance < shotRange) {
				// The shotFirstTime and idleFirstTime flags make the animation switch happen only
				// when the enemy crosses shotRange, not on every step.
				if (!shotFirstTime) {
					StartCoroutine (ShotAnimChange ());

					shotFirstTime = true;
				}
				inRange = true;
				idleFirstTime = false;


			} else {				
				if (!idleFirstTime) {
					StartCoroutine (IdleAnimChange ());

					idleFirstTime = true;
				}
				shotFirstTime = false;
				inRange = false;
			}

			if (inRange) {
				// shotFlag blocks further shots until ShotAction clears it, after a random wait of
				// shotDelay to shotDelay + 2 s.
				if (!shotFlag && target) {
					shootcount++;
					// Random.Range(4,6) with integers returns 4 or 5, so enemies above level 1
					// leave after their 5th or 6th shot.
					if (shootcount > Random.Range(4,6) && enemyLevel > 1) {
						// setAttack starts this loop by name, so StopCoroutine by name ends it.
						StopCoroutine ("AttackPlayer");
						GetComponent<Animation> ().CrossFade ("ShootForward");
						Debug.Log ("Bullets limit reached !");
						doCommand (0);
					}

					
					shotAudio.Play ();
					GameManager.Instance.PlayerHealth -= 5;
					StartCoroutine (showBlood ());
					StartCoroutine (ShotAction ());
					shotFlag = true;
				}
			}

		
			yield return new WaitForFixedUpdate ();
		}
	}

	/// <summary>
	/// Executes a command: 4 = look around, 5 = stop, any other = run or walk along a random attack path
	/// </summary>
	/// <param name="command">Command.</param>
	public void doCommand (int command)
	{
		waypointId = 0;
		GetComponent<Animation> ().Stop ();
		if (command == 4) {
			StartCoroutine (LookingAround ());
		} else if (command == 5) {
			GetComponent<Animation> ().enabled = false;
			moveFlag = false;
			this.enabled = false;
		} else {
			// The integer range is 0 to 2, matching the three attack paths.
			int idx = Random.Range(0,3);
			SetWaypoints(idx);
			
			// There is an 8-in-10 chance to run instead of walk; either way, an enemy below 100 hp
			// does an injured run at speed 2.
			if (Random.Range (0, 10) < 8) {
				if (transform.GetComponent<Status> ().hp < 100) {
					GetComponent<Animation> ().CrossFade ("InjuryRun");
					moveSpeed = 2;
				} else {
					GetComponent<Animation> ().CrossFade ("Run2");
					moveSpeed = 3;
				}
			} else {
				if (transform.GetComponent<Status> ().hp < 100) {
					GetComponent<Animation> ().CrossFade ("InjuryRun");
					moveSpeed = 2;
				} else {
					GetComponent<Animation> ().CrossFade ("Walking2");
					moveSpeed = 1.5f;
				}
			}
			
			moveFlag = true;
		}
	}

	/// <summary>
	/// sets the waypoints
	/// </summary>
	/// <param name="pathNo">Path no.</param>
	public void SetWaypoints (int pathNo)
	{
		switch (pathNo) {
		case 0:
			waypoints = attackwaypoints1;
			break;
		case 1:
			waypoints = attackwaypoints2;
			break;
		case 2:
			waypoints = attackwaypoints3;
			break;
		}
	}
	
	public void DeadAction ()
	{
		GameManager.Instance.NumOfEnemiesHit++;
		StartCoroutine (DeathAction ());
	}
	
	/// <summary>
	/// the death animation
	/// </summary>
	IEnumerator DeathAction ()
	{
		moveFlag = false;
		GetComponent<CharacterController> ().enabled = false;
		
		foreach (Collider c in GetComponentsInChildren<Collider>()) {
			c.enabled = false;
		}
		
		foreach (AnimationState state in GetComponent<Animation>()) {
			
			// animName keeps the last enabled clip with a weight above 0.6; if there is none, the
			// previous value stays.
			if (state.enabled && state.weight > 0.6f) {
				
				animName = state.name;
			}
		}
		
		yield return new WaitForSeconds (0.5f);
		// This also stops any running attack loop, so no shots are fired after death.
		StopAllCoroutines ();
		Debug.Log ("animation player");
		// The death clip plays on the first child's Animation component, because this object's own
		// Animation is disabled just after.
		transform.GetChild (0).GetComponent<Animation> ().CrossFade ("Death");
		if (GetComponent<SWS.splineMove> () != null) {
			GetComponent<SWS.splineMove> ().Stop ();
		}
		GetComponent<Animation>().enabled = false;
		this.enabled = false;
	}
	
	public void HittedAction ()
	{
		
		StartCoroutine (HittedRoutine ());
	}

	IEnumerator HittedRoutine ()
	{
		
		foreach (AnimationState state in GetComponent<Animation>()) {
			
			if (state.enabled && state.weight > 0.6f) {
				
				animName = state.name;
			}
		}
		
		
		// The speed before the hit is stored so the code can tell whether the enemy was moving
		// when it was hit.
		moveSpd = moveSpeed;
		
		if (animName == "SitdownLookAround" || animName == "Fishing" || animName == "IdleFishing" || animName == "IdleSitdownOnce" || animName == "Standup" || animName == "StandupSlowly") {
			GetComponent<Animation> ().CrossFade ("HittedSitdown");
			moveSpeed = 0;
		} else if (animName == "ShootStand" || animName == "ShootPos" || animName == "ShootForward") {
			// Random.Range(1,3) with integers returns 1 or 2: HittedShootPos or HittedStand.
			if (Random.Range (1, 3) == 1) {
				GetComponent<Animation> ().CrossFade ("HittedShootPos");
			} else {
				GetComponent<Animation> ().CrossFade ("HittedStand");
			}
			moveSpeed = 0;
		}
		
		else {
			GetComponent<Animation> ().CrossFade ("HittedStand");
			moveSpeed = 0;
		}
		
		// The recovery wait always uses the length of the HittedShootPos clip, whichever hit clip
		// was played.
		yield return new WaitForSeconds (GetComponent<Animation> ().GetClip ("HittedShootPos").length - 0.1f);
		
		// An enemy that was moving before the hit comes back with an injured run at speed 2;
		// otherwise its previous clip resumes.
		if (animName == "Run" || animName == "Run2" || animName == "Walking" || animName == "Walking2" || animName == "InjuryRun" || moveSpd != 0) {
			GetComponent<Animation> ().CrossFade ("InjuryRun");
			moveSpeed = 2;
		} else {
			GetComponent<Animation> ().CrossFade (animName);
		}
	}

	/// <summary>
	/// gets the currentpathType
	/// </summary>
	/// <returns>The pathtype.</returns>
	public int getcurPathtype ()
	{
		return currentPathType;
	}

	/// <summary>
	/// function that animates the looking around animation
	/// </summary>
	IEnumerator LookingAround ()
	{
		yield return new WaitForSeconds (0.2f);
		
		moveFlag = false;
		// Clip 1 and clip 2 are the same, so sitting down and looking around happens with a 2-in-4
		// chance.
		int idx = Random.Range (0, 4);
		if (idx == 0) {
			GetComponent<Animation> ().CrossFade ("LookAround2");
		} else if (idx == 1) {
			GetComponent<Animation> ().CrossFade ("SitdownLookAround");
		} else if (idx == 2) {
			GetComponent<Animation> ().CrossFade ("SitdownLookAround");
		} else {
			GetComponent<Animation> ().CrossFade ("IdleSitdownOnce");
		}
		yield return new WaitForSeconds (Random.Range (2.0f, 3.0f));
	}

	/// <summary>
	/// function that shows the blood on the screen when the zombie attacks
	/// </summary>

	IEnumerator showBlood()
    {
        blood.SetActive(true);
        // The slider shows the player's health at the moment the blood effect starts.
        slider.value = GameManager.Instance.PlayerHealth;
		yield return new WaitForSeconds(0.5f);
       blood.SetActive(false);
	   Debug.Log("Show Blood false");
         yield return new WaitForSeconds(0.5f);
		
	}
}
