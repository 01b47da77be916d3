/*
 * Checks the main menu, scene 0: the defaults written to PlayerPrefs on first launch, the
 * background-music object kept across loads, the sound-settings dialog, and the play button. It
 * also checks the RemoveAdPrefab menus that revive a lost round through a rewarded video and that
 * buy ad removal, which depends on Billing.paid. Each test starts from World's empty objects, new
 * prefs file and cleared GameManager.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : World
{
	[Fact]
	public void FirstLaunchWritesTheDefaultsOnce ()
	{
		Play ("load 0");
		Assert.True (PlayerPrefsX.GetBool (AppConstants.IS_FIRST_TIME));
		// Defaults passed to the getters differ from the expected values, so each key must have
		// been written, not just left missing.
		Assert.False (PlayerPrefsX.GetBool (AppConstants.REMOVE_ADS, true));
		Assert.Equal (0, PlayerPrefs.GetInt (AppConstants.RATING_DIALOG, -1));
		Assert.Equal (1, PlayerPrefs.GetInt (AppConstants.TRACK_COUNTER_STRING));
		Assert.Equal ("False", PlayerPrefs.GetString (AppConstants.THIRD_TYRE));
		Assert.Equal ("False", PlayerPrefs.GetString (AppConstants.FOTH_TYRE));
		Assert.Equal (250f, PlayerPrefs.GetFloat (AppConstants.Fuelvalue));
		Assert.Equal (0f, PlayerPrefs.GetFloat (AppConstants.Moneyprefix, -1));
		PlayerPrefs.SetFloat (AppConstants.Moneyprefix, 99);
		// A later run with the same prefs file.
		Engine.Reset ();
		PlayerPrefs.path = prefsFile;
		Play ("load 0");
		Assert.Equal (99f, PlayerPrefs.GetFloat (AppConstants.Moneyprefix));
	}

	[Fact]
	public void MusicObjectOutlivesLoadsAndItsCopyDestroysItself ()
	{
		Play ("load 0");
		var music = Find ("BgMusic");
		Play ("load 0");
		// The second load of scene 0 leaves exactly one BgMusic, and it is the first one.
		Assert.Same (music, Engine.objects.Single (o => o.name == "BgMusic"));
	}

	[Theory]
	[InlineData (0, true)]
	[InlineData (1, false)]
	public void SavedMusicSettingEnablesTheSource (int soundOn, bool enabled)
	{
		// SoundOn works inverted: 0 turns the music source on and 1 turns it off.
		PlayerPrefs.SetInt ("SoundOn", soundOn);
		Play ("load 0");
		Assert.Equal (enabled, Find ("BgMusic").GetComponent<AudioSource> ().enabled);
	}

	[Fact]
	public void SoundSettingsDialogFlipsEachSwitch ()
	{
		Play ("load 0");
		Assert.Null (Find ("SoundSettingDialogue"));
		Play ("SoundSettings SettingButtonOnClick");
		Assert.NotNull (Find ("MusicOnButton"));
		// Each click flips SoundOn, swaps the on and off buttons and switches the music source.
		Play ("SoundSettings SoundOnOffButtonOnClick");
		Assert.Equal (1, PlayerPrefs.GetInt ("SoundOn"));
		Assert.Null (Find ("MusicOnButton"));
		Assert.NotNull (Find ("MusicOffButton"));
		Assert.False (Find ("BgMusic").GetComponent<AudioSource> ().enabled);
		Play ("SoundSettings SoundOnOffButtonOnClick");
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundOn"));
		Assert.True (Find ("BgMusic").GetComponent<AudioSource> ().enabled);
		Play ("SoundSettings ButtonSoundOnOffButtonOnClick");
		Assert.Equal (1, PlayerPrefs.GetInt ("ButtonSoundOn"));
		Assert.NotNull (Find ("SoundOffButton"));
		// With button sounds off, playing the click sound prints nothing.
		Find ("ClickSound").GetComponent<AudioSource> ().Play ();
		Assert.Equal (0, Printed ("sound ClickSound"));
		Play ("SoundSettings DoneButtonOnClick");
		Assert.Null (Find ("SoundSettingDialogue"));
	}

	[Fact]
	public void PlayStartsLevelOne ()
	{
		Play ("load 1");
		// Play sets currentLevel to 1 and loads scene 2, one above the level.
		Assert.Equal (1, GameManager.Instance.currentLevel);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Theory]
	[InlineData (0, 25)]
	[InlineData (30, 30)]
	public void RewardedVideoRevivesAfterAGameOver (int health, int revived)
	{
		Play ("load 0");
		StartLevel ();
		// A round lost at health 0 is revived at 25 health; a round lost to the cow at 30 health
		// keeps 30.
		Game.PlayerHealth = health;
		if (health > 0)
			Play ("TriggerZone OnTriggerEnter Cow");
		Play ("wait 1.1");
		Assert.Equal (0, Time.timeScale);
		Play ("RemoveAdPrefab ShowREwardedvideoMenu");
		Assert.NotNull (Find ("RewardedVideoMenu"));
		Play ("RemoveAdPrefab BtnYesRewardedVideo");
		Assert.Null (Find ("RewardedVideoMenu"));
		Assert.Equal (1, Printed ("ad: rewarded video"));
		Assert.Equal (revived, Game.PlayerHealth);
		Assert.Equal (1, Time.timeScale);
		Assert.Null (Find ("DialogBox"));
		// The dialog's four texts are looked up in Engine.objects by name and are left active for
		// the next dialog.
		Assert.All (new [] { "WinText", "PauseText", "ResumeBtn", "NextButton" }, name => Assert.True (Engine.objects.Single (o => o.name == name).activeSelf));
		Game.PlayerHealth = 0;
		// A second game over in the same round is detected again, so the revive starts detection
		// over.
		Play ("wait 0.1");
		Assert.Equal (2, Printed ("sound GameOverSound"));
	}

	[Fact]
	public void RemoveAdsIsBoughtOnlyWhenPaid ()
	{
		Play ("load 0");
		Play ("RemoveAdPrefab ShowRemoveAdsMenu");
		// Unpaid, the Yes button leaves the menu open and the flag false; once paid it closes the
		// menu, and the menu won't open again.
		Play ("RemoveAdPrefab BtnYesRemoveAds");
		Assert.NotNull (Find ("RemoveAdsMenu"));
		Assert.False (PlayerPrefsX.GetBool (AppConstants.REMOVE_ADS));
		Billing.paid = true;
		Play ("RemoveAdPrefab BtnYesRemoveAds");
		Assert.Null (Find ("RemoveAdsMenu"));
		Assert.True (PlayerPrefsX.GetBool (AppConstants.REMOVE_ADS));
		Play ("RemoveAdPrefab ShowRemoveAdsMenu");
		Assert.Null (Find ("RemoveAdsMenu"));
	}
}
