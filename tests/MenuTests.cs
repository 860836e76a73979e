/*
 * Each test starts the menu level afresh, advances it with Do and checks the result. It covers the
 * moving tile backdrop, the music and sound settings kept in PlayerPrefs, the Play, back-key and
 * quit paths, the link buttons and the ad lines in the captured console output. Buttons are
 * reached in two ways: a message by name to UI Root, or OnClick sent to the button object itself.
 * The two ways write different keys and open different pages.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests {
	[Fact]
	public void BackdropLaysTilesAheadOfTheMovingCameraAndRemovesPassedOnes () {
		Start ("MainManu");
		Do ("wait 0.1");
		Assert.Equal (5, Tiles ().Count (t => t.name == "dungeon_straight(Clone)"));
		// The camera goes from -5 here to 145 three seconds later, which is 150 units, so it moves
		// 50 units a second.
		Assert.Equal (-5, Z ("Main Camera"), 2);
		Do ("wait 3");
		Assert.Equal (145, Z ("Main Camera"), 1);
		Assert.Null (Obj ("StartTile"));
		var path = Get<MainMauPathGeneration> ("GeneralScript");
		Assert.True (Vector3.Distance (path.CurrentTile.transform.position, Obj ("Main Camera").transform.position) >= 99);
		// Removed two seconds after falling 20 behind.
		Assert.DoesNotContain (Tiles (), t => t.transform.position.z + 20 < Z ("Main Camera") - 101);
		Assert.Contains (Tiles (), t => t.transform.position.z + 20 < Z ("Main Camera"));
	}

	[Fact]
	public void BackdropSpacesEachKindOfTileByBothLengths () {
		Start ("MainManu");
		Do ("wait 20");
		GameObject[] tiles = Tiles ();
		Assert.Equal (3, tiles.Select (t => t.tag).Distinct ().Count ());
		// AssertSpacing compares neighbouring tiles in the order Tiles lists them and takes each
		// tile's length from its tag.
		AssertSpacing (tiles);
	}

	[Fact]
	public void MusicAndSoundButtonsStoreTheSettingAndSwitchIconsAndSources () {
		Start ("MainManu");
		Do ("wait 0.1");
		Assert.Equal (1, PlayerPrefs.GetInt ("MusicOn"));
		Assert.True (Shown ("MusicOn") && !Shown ("MusicOff") && Shown ("SoundOn") && !Shown ("SoundOff"));
		Do ("send UI Root MusicOn", "send UI Root SoundOn", "wait 0.1");
		Assert.Equal (2, PlayerPrefs.GetInt ("MusicOn"));
		Assert.Equal (2, PlayerPrefs.GetInt ("SoundsOn"));
		Assert.True (!Shown ("MusicOn") && Shown ("MusicOff") && !Shown ("SoundOn") && Shown ("SoundOff"));
		Assert.False (Get<AudioSource> ("Music").enabled);
		Assert.False (Get<AudioSource> ("Sounds").enabled);
		Do ("send UI Root MusicOff", "wait 0.1");
		Assert.Equal (1, PlayerPrefs.GetInt ("MusicOn"));
		Assert.True (Shown ("MusicOn") && !Shown ("MusicOff") && Get<AudioSource> ("Music").enabled);
		// Sound is still 2 from the earlier press, so in the loaded run the death sound source
		// comes up disabled, while music, switched back on, is enabled.
		Do ("send UI Root Play", "wait 0.1", "wait 0.1");
		Assert.True (Get<AudioSource> ("Music").enabled);
		Assert.False (Get<AudioSource> ("AudioPlayerDeath").enabled);
	}

	[Fact]
	public void SettingsOutOfRangeAreSetBackToOnAndValidOnesKept () {
		Start ("MainManu");
		// These are set after Start but before the first step. 7 is out of range and is put back
		// to 1, while 2 is a valid value and stays.
		PlayerPrefs.SetInt ("MusicOn", 7);
		PlayerPrefs.SetInt ("SoundsOn", 2);
		Do ("wait 0.1");
		Assert.Equal (1, PlayerPrefs.GetInt ("MusicOn"));
		Assert.Equal (2, PlayerPrefs.GetInt ("SoundsOn"));
		Assert.True (Shown ("MusicOn") && Shown ("SoundOff") && !Shown ("SoundOn"));
	}

	[Fact]
	public void PlayShowsLoadingAndLoadsTheRunAfterTheMenuResetTime () {
		Start ("MainManu");
		Time.timeScale = 0;
		Do ("wait 0.1");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("Loading"));
		Do ("send UI Root Play");
		Assert.True (Shown ("Loading"));
		Do ("wait 0.1");
		Assert.Equal ("ArcharRun", Engine.LevelName);
	}

	[Fact]
	public void BackKeyOpensTheQuitDialogWhereNoReloadsAndYesQuits () {
		Start ("MainManu");
		Do ("wait 0.1", "back");
		Assert.True (!Shown ("Menu") && Shown ("QuitDialog"));
		Assert.Contains ("interstitial", output.ToString ());
		Do ("send UI Root No", "wait 0.1", "wait 0.1");
		Assert.True (Shown ("Menu") && !Shown ("QuitDialog"));
		Do ("back", "send UI Root Yes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void LinksOpenTheStoreAddresses () {
		Start ("MainManu");
		Do ("wait 0.1", "send UI Root MoreGames", "send UI Root RateUs", "send UI Root Share");
		Assert.Contains ("open https://play.google.com/store/apps/developer?id=Example+Studio", output.ToString ());
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.gameone", output.ToString ());
	}

	[Fact]
	public void NamedButtonsActByTheirName () {
		Start ("MainManu");
		Do ("wait 0.1", "send SoundOn OnClick");
		// OnClick on SoundOn writes the separate key Sound as 0, and OnClick on SoundOff writes 1.
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.True (PlayerPrefs.HasKey ("Sound"));
		Do ("send UI Root SoundOn", "send SoundOff OnClick");
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		int before = output.ToString ().Length;
		Do ("send Share OnClick", "send Shop OnClick");
		// Share and Shop sent by OnClick print nothing.
		Assert.Equal (before, output.ToString ().Length);
		Do ("send RateUs OnClick", "send MoreGame OnClick");
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.gametwo", output.ToString ());
		Assert.Contains ("open https://play.google.com/store/apps/developer?id=Sample+Studio", output.ToString ());
		Do ("back", "send No OnClick", "wait 0.1", "wait 0.1");
		Assert.True (Shown ("Menu") && !Shown ("QuitDialog"));
		Do ("back", "send Yes OnClick");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void ButtonsStartTheCentredBannerAndShowInterstitials () {
		Start ("MainManu");
		Do ("wait 0.1");
		string start = output.ToString ();
		Assert.Contains ("ad: the banner layout would be placed at CENTER_HORIZONTAL", start);
		Assert.Contains ("ad: a banner would be shown", start);
		Assert.DoesNotContain ("interstitial", start);
		Do ("send UI Root MusicOn");
		Assert.EndsWith ("ad: an interstitial would be shown\n", output.ToString ());
	}
}
