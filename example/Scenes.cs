// The host's part, as Unity's editor and player do it: the scenes, with the objects and names that
// the scripts look up, and the player's taps as typed commands. No game logic.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects when Engine loads its index, and turns typed commands into frames,
/// messages and pointer events.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Must run before the first LoadLevel, since Engine.Load builds only indices found in
	/// Engine.scenes; with 0 to 11 registered, "load 12" only logs that the level is missing.
	/// </summary>
	public static void Register ()
	{
		// The player settings.
		Application.bundleIdentifier = "com.example.zombielevel";
		Application.companyName = "Example Games";
		Engine.scenes [0] = Menu;
		Engine.scenes [1] = () => Make ("Testing").AddComponent<Testing> ();
		// Scene index n holds level n - 1.
		for (int index = 2; index <= 11; index++)
			Engine.scenes [index] = Level;
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so Find and Show see it; the
	/// position is local, so it is relative to the parent when one is given.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, Vector3 at = default)
	{
		var o = new GameObject (name);
		o.transform.parent = parent?.transform;
		o.transform.localPosition = at;
		return o;
	}

	/// <summary>
	/// Its children are inactive too, because activeInHierarchy follows the parent; GameObject.Find
	/// skips them, so typed commands reach them only after a script activates them.
	/// </summary>
	static GameObject Hidden (string name, GameObject parent = null)
	{
		var o = Make (name, parent);
		o.SetActive (false);
		return o;
	}

	static Text Label (string name, GameObject parent, string text)
	{
		var label = Make (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Each clip lasts 1 second; Animation.CrossFade only logs for a name not added here.
	/// </summary>
	static void Clips (GameObject o, params string[] names)
	{
		var animation = o.AddComponent<Animation> ();
		foreach (var name in names)
			animation.AddClip (new AnimationClip { length = 1 }, name);
	}

	/// <summary>
	/// The scene is built while Engine's building flag is set, so every Awake waits for the Wake at
	/// the end of Load, when all the references set here are in place.
	/// </summary>
	static void Menu ()
	{
		Make ("LockInApps").AddComponent<LockInApps> ();
		var music = Make ("BgMusic");
		var source = music.AddComponent<AudioSource> ();
		music.AddComponent<BgSoundController> ();
		music.AddComponent<SoundControllerInWholeGame> ().AudioLisner = source;
		var settings = Make ("SoundSettings").AddComponent<SoundSettings> ();
		// The chained assignment stores the same object in SoundSettingDialogue and dialog; the
		// four buttons are its children, so they share its active state.
		var dialog = settings.SoundSettingDialogue = Make ("SoundSettingDialogue", settings.gameObject);
		settings.MusicOnButton = Make ("MusicOnButton", dialog);
		settings.MusicOffButton = Make ("MusicOffButton", dialog);
		settings.SoundOnButton = Make ("SoundOnButton", dialog);
		settings.SoundOffButton = Make ("SoundOffButton", dialog);
		// The same AudioSource that BgMusic's two controllers use.
		settings.MusicAudioSource = source;
		settings.SoundAudioSource = Make ("ClickSound").AddComponent<AudioSource> ();
		var ads = Make ("RemoveAdPrefab").AddComponent<RemoveAdPrefab> ();
		ads.mRemoveAdsMenu = Hidden ("RemoveAdsMenu", ads.gameObject);
		ads.mRewardedvideoMenu = Hidden ("RewardedVideoMenu", ads.gameObject);
	}

	/// <summary>
	/// Indices 2 to 11 share this builder, so every level has the same layout; the threshold of 3
	/// matches the three enemies built below.
	/// </summary>
	static void Level ()
	{
		// The level's goal is its number of enemies.
		GameManager.Instance.LevelThreshold = 3;
		var controller = Make ("2DController").AddComponent<Controller> ();
		controller.SupportDialog = Hidden ("SupportDialog", controller.gameObject);
		controller.RateUsBtn = Make ("RateUsBtn", controller.gameObject);
		controller.MoreFunBtn = Make ("MoreFunBtn", controller.gameObject);
		controller.cameraArray = new [] { Make ("DriverCamera", controller.gameObject), Make ("ExternalCamera", controller.gameObject) };
		// Only the second camera starts enabled, so Show reports "camera on" just for
		// ExternalCamera.
		controller.cameraArray [0].AddComponent<Camera> ().enabled = false;
		controller.cameraArray [1].AddComponent<Camera> ();
		var dialogBox = Make ("DialogBox");
		Label ("GameOverText", dialogBox, "Game Over");
		Label ("WinText", dialogBox, "Level Complete");
		Label ("PauseText", dialogBox, "Paused");
		Make ("ResumeBtn", dialogBox);
		Make ("NextButton", dialogBox);
		controller.SupportUsBtn = Hidden ("SupportUsBtn", dialogBox);
		// DashBoard sits at the origin, so the Nob's world position equals this offset.
		Make ("Nob", Make ("DashBoard"), new Vector3 (3.38f, 0.28f, 6.916f));
		foreach (var name in new [] { "WheelFR", "WheelRL", "HelpDialog1", "HelpScreen", "Pin" })
			Make (name);
		Label ("ZombieKilled", null, "");
		Label ("Timer", null, "").gameObject.AddComponent<timer> ();
		foreach (var name in new [] { "ClickSound", "GameOverSound", "WinSound", "Zombieattack" })
			Make (name).AddComponent<AudioSource> ();
		var player = Make ("Player");
		Make ("PlayerHurt", player).AddComponent<Collider> ();
		// One slider, starting at 50, is shared by both zombies and all three enemies.
		var slider = Make ("HealthSlider").AddComponent<Slider> ();
		slider.value = 50;
		var blood = Hidden ("Blood");
		for (int i = 1; i <= 2; i++) {
			// z = 2 + 4i puts Zombie1 at z 6 and Zombie2 at z 10.
			var zombie = Make ("Zombie" + i, null, new Vector3 (0, 0, 2 + 4 * i));
			Clips (Make ("ZombieModel" + i, zombie), "attack1");
			var behaviour = zombie.AddComponent<Zoombie> ();
			behaviour.blood = blood;
			behaviour.slider = slider;
		}
		// One two-point path for each x: (x, 0, -14) then (x / 2, 0, -8), where integer division
		// gives -3, 0 and 3; every point is named Waypoint, so Find by that name returns only the
		// first.
		var paths = new [] { -6, 0, 6 }.Select (x => new [] { Make ("Waypoint", null, new Vector3 (x, 0, -14)).transform, Make ("Waypoint", null, new Vector3 (x / 2, 0, -8)).transform }).ToArray ();
		for (int i = 1; i <= 3; i++) {
			// x = 10i - 20 places the enemies at -10, 0 and 10.
			var enemy = Make ("Enemy" + i, null, new Vector3 (10 * i - 20, 0, -20));
			Clips (enemy, "ShootForward", "LookAround2", "SitdownLookAround", "IdleSitdownOnce", "InjuryRun", "Run2", "Walking2", "HittedSitdown", "HittedShootPos", "HittedStand");
			enemy.AddComponent<CharacterController> ();
			enemy.AddComponent<Collider> ();
			enemy.AddComponent<Status> ();
			enemy.AddComponent<SWS.splineMove> ();
			Clips (Make ("EnemyModel" + i, enemy), "Death");
			var terror = enemy.AddComponent<TerrorBehaviour1> ();
			// Only Enemy2 gets level 2.
			terror.enemyLevel = i == 2 ? 2 : 1;
			terror.target = player.transform;
			terror.shotAudio = Make ("Shot" + i, enemy).AddComponent<AudioSource> ();
			terror.slider = slider;
			terror.blood = blood;
			terror.attackwaypoints1 = paths [0];
			terror.attackwaypoints2 = paths [1];
			terror.attackwaypoints3 = paths [2];
		}
		var cow = Make ("Cow", null, new Vector3 (20, 0, 20));
		cow.tag = "Animal";
		cow.AddComponent<Collider> ();
		Clips (cow, "Idle", "Eat_Drink");
		cow.AddComponent<randomMove> ();
		var zone = Make ("TriggerZone", null, new Vector3 (20, 0, 25));
		zone.AddComponent<Trigger> ();
		zone.AddComponent<Collider> ();
		// Both UpDownHandling components point at the 2DController object; press and release
		// commands reach them.
		foreach (var name in new [] { "Accel", "Break" })
			Make (name).AddComponent<UpDownHandling> ().Player = controller.gameObject;
	}

	/// <summary>
	/// One typed command: OBJECT MESSAGE [ARG], press / release OBJECT, wait SECONDS, load N, show.
	/// </summary>
	public static void Play (string line)
	{
		// Runs of spaces give no empty words, so a blank line does nothing.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (words [0] == "wait") {
			// Whole 0.05 s frames, rounded: "wait 1" runs 20 frames, "wait 0.01" none.
			for (int frames = (int)Math.Round (float.Parse (words [1], CultureInfo.InvariantCulture) / 0.05f); frames > 0; frames--)
				Engine.Frame (0.05f);
			return;
		}
		if (words [0] == "load") {
			// The frame that loads the scene, then its first frame; scene 1 loads the level in its
			// first frame, so one more.
			Application.LoadLevel (int.Parse (words [1]));
			for (int frames = 3; frames > 0; frames--)
				Engine.Frame (0.05f);
			return;
		}
		if (words [0] == "show") {
			Show ();
			return;
		}
		// Press and release name their object in the second word; every other command names it in
		// the first. Find skips inactive objects.
		var target = GameObject.Find (words.Length > 1 && (words [0] == "press" || words [0] == "release") ? words [1] : words [0]);
		if (target == null) {
			Console.WriteLine ("no active object " + line);
		} else if (words [0] == "press") {
			// The object's own handlers and those of its active children each receive a fresh,
			// empty PointerEventData.
			foreach (var handler in target.GetComponentsInChildren<MonoBehaviour> ().OfType<IPointerDownHandler> ())
				handler.OnPointerDown (new PointerEventData ());
		} else if (words [0] == "release") {
			foreach (var handler in target.GetComponentsInChildren<MonoBehaviour> ().OfType<IPointerUpHandler> ())
				handler.OnPointerUp (new PointerEventData ());
		} else if (words.Length > 2) {
			// A number, or the name of an object whose Collider is passed.
			target.SendMessage (words [1], float.TryParse (words [2], NumberStyles.Float, CultureInfo.InvariantCulture, out float number)
				? number : (object)GameObject.Find (words [2])?.GetComponent<Collider> ());
		} else if (words.Length > 1) {
			// Call uses the first method of that name with at most one parameter, passing null to
			// it.
			target.SendMessage (words [1]);
		}
	}

	// Each active object, with what a player would see of it.
	static void Show ()
	{
		Console.WriteLine ("level " + GameManager.Instance.currentLevel + ", time scale " + Time.timeScale);
		// Objects are listed in creation order.
		foreach (var o in Engine.objects.Where (o => o.activeInHierarchy)) {
			var line = o.name + " " + o.transform.position;
			// Scale is shown only when it differs from (1, 1, 1), for example during an iTween
			// ScaleTo.
			if (Vector3.Distance (o.transform.localScale, new Vector3 (1, 1, 1)) > 0.001f)
				line += " scale " + o.transform.localScale;
			var text = o.GetComponent<Text> ();
			if (text)
				line += " \"" + text.text + "\"";
			var slider = o.GetComponent<Slider> ();
			if (slider)
				line += " slider " + slider.value;
			var camera = o.GetComponent<Camera> ();
			if (camera && camera.enabled)
				line += " camera on";
			var animation = o.GetComponent<Animation> ();
			// Each enabled state is listed, marked paused when the Animation component itself is
			// disabled.
			if (animation)
				foreach (AnimationState state in animation)
					if (state.enabled)
						line += " playing " + state.name + (animation.enabled ? "" : " (paused)");
			var controller = o.GetComponent<Controller> ();
			if (controller)
				line += " accel " + controller.isAccelEnabled + ", break " + controller.isBreakEnabled + ", drive " + controller.isDriveEnabled;
			Console.WriteLine (line);
		}
	}
}
