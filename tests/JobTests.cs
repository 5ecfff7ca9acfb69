/*
 * Tests the game's scripts end to end by feeding command lines to Program.Command, then reading
 * the scene, PlayerPrefs, Time.timeScale and captured console output. Prefs, time scale and the
 * console are static, so the constructor resets them for each test, and each test's first load
 * command rebuilds the scene. Helpers look objects up by name, hidden ones included, and assert
 * active flags, Text contents and the landing of result panels. A wait of s seconds runs s times
 * 60 frames of scaled time.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests {
	/// <summary>
	/// Compared verbatim in two tests, so any extra console line from the scripts makes them fail.
	/// </summary>
	StringWriter output = new StringWriter ();

	public JobTests () {
		// A time scale of 0 left over from a pause would make every later wait advance no time.
		PlayerPrefs.saved.Clear ();
		Time.timeScale = 1;
		Console.SetOut (output);
	}

	static void Do (params string[] commands) {
		foreach (var command in commands)
			Program.Command (command);
	}

	static GameObject Find (string name) {
		// Unlike GameObject.Find, this also sees inactive objects; an object that was destroyed
		// gives null.
		return Application.scene.Find (o => o.name == name);
	}

	static void AssertOn (bool on, params string[] names) {
		foreach (var name in names)
			Assert.True (Find (name).activeSelf == on, name);
	}

	static void AssertTexts (string text, params string[] names) {
		foreach (var name in names)
			Assert.Equal (text, Find (name).GetComponent<Text> ().text);
	}

	static void AssertPanelsLandThenFreeze (params string[] names) {
		// By 2.7 s the panels sit at y 80, the height Build gives the Pos objects, to two
		// decimals, and time still runs; by 3 s the time scale is 0.
		Do ("wait 2.7");
		foreach (var name in names)
			Assert.Equal (80, Find (name).transform.position.y, 2);
		Assert.Equal (1, Time.timeScale);
		Do ("wait 0.3");
		Assert.Equal (0, Time.timeScale);
	}

	static bool IsPlaying (string name) {
		return Find (name).GetComponent<Player> ().isPlaying;
	}

	static int Score () {
		return Find ("bike").GetComponent<ScoreScript> ().Score;
	}

	[Fact]
	public void SoundAtSceneStartFollowsSoundOff () {
		// The 0.1 s wait runs six frames, so Start has run before the check.
		Do ("load 0", "wait 0.1");
		AssertOn (true, "AudioLis");
		PlayerPrefs.SetInt ("SoundOff", 1);
		Do ("load 0", "wait 0.1");
		AssertOn (false, "AudioLis");
	}

	[Fact]
	public void OkPanelCloses () {
		// Without a wait no Start has run, so the message alone must hide the panel.
		Do ("load 0", "click Close CloseOKBtn");
		AssertOn (false, "OkBtnPanel");
	}

	[Fact]
	public void HomeIntroSlidesAndSwings () {
		Do ("load 0", "wait 2");
		Assert.Equal (Find ("play1").transform.position.y, Find ("play").transform.position.y, 2);
		Assert.Equal (Find ("Title1").transform.position.y, Find ("Title").transform.position.y, 2);
		Do ("wait 0.5");
		// After landing, play grows toward 1.1 and then returns to 1, each checked to one decimal.
		Assert.Equal (1.1, Find ("play").transform.localScale.x, 1);
		Do ("wait 0.5");
		Assert.Equal (1, Find ("play").transform.localScale.x, 1);
	}

	[Fact]
	public void LevelPanelOpensAndGoesBack () {
		Do ("load 0", "click Home ShowLevelPanel");
		AssertOn (true, "levelPanel");
		Do ("click Home BackToHome");
		AssertOn (false, "levelPanel");
	}

	[Fact]
	public void LinksOpen () {
		Do ("load 0", "click Home MoreGame", "click Home RateGame", "load 1", "click UI Pause", "click UI MoreGame");
		Assert.Equal ("OpenURL https://example.com/MoreLink\nOpenURL https://example.com/RateUslink\nOpenURL https://example.com/moreGame\n", output.ToString ());
		// PauseAndResume shows that Pause sets the scale to 0, so this means the UI's MoreGame
		// restores it.
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void SettingsAtStartFollowSavedSwitches () {
		Do ("load 0", "wait 0.1");
		// With no saved prefs, both switches read on and the main music object is active.
		AssertOn (false, "SettingsPanel", "Sound_Btn_Off", "Music_Btn_Off");
		AssertOn (true, "Sound_Btn_On", "Music_Btn_On", "Main_Music");
		Do ("click Settings ShowSettingsPanel");
		AssertOn (true, "SettingsPanel");
		PlayerPrefs.SetInt ("SoundOff", 1);
		PlayerPrefs.SetInt ("MusicOff", 1);
		Do ("load 0", "wait 0.1");
		AssertOn (false, "Sound_Btn_On", "Music_Btn_On", "Main_Music");
		AssertOn (true, "Sound_Btn_Off", "Music_Btn_Off");
	}

	[Fact]
	public void SoundAndMusicSwitches () {
		Do ("load 1", "wait 0.1", "click Settings SoundBtn_On", "click Settings MusicBtnOn");
		AssertOn (false, "Sound_Btn_On", "Char_Music", "Level_Complete", "Level_Failed", "Coins_Collect", "Music_Btn_On", "Main_Music");
		AssertOn (true, "Sound_Btn_Off", "Music_Btn_Off");
		Assert.Equal (1, PlayerPrefs.GetInt ("SoundOff"));
		Assert.Equal (1, PlayerPrefs.GetInt ("MusicOff"));
		// The coin still counts, but its sound object is inactive, and Play on an inactive Player
		// leaves it not playing.
		Do ("touch bike coin1");
		Assert.False (IsPlaying ("Coins_Collect"));
		AssertTexts ("1", "CoinsCounter");
		Do ("click Settings SoundBtnOff", "click Settings MusicBtnOff");
		AssertOn (true, "Sound_Btn_On", "Char_Music", "Level_Complete", "Level_Failed", "Coins_Collect", "Music_Btn_On", "Main_Music");
		AssertOn (false, "Sound_Btn_Off", "Music_Btn_Off");
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundOff"));
		Assert.Equal (0, PlayerPrefs.GetInt ("MusicOff"));
	}

	[Fact]
	public void CoinPickupScoresCountsAndSavesHighScore () {
		Do ("load 1", "wait 0.1", "touch bike tire");
		Assert.Equal (0, Score ());
		// A tire contact scores nothing and stores no pref.
		Assert.Empty (PlayerPrefs.saved);
		Do ("touch bike coin1");
		int first = Score ();
		// Each coin adds between 30 and 49 points, bounds included.
		Assert.InRange (first, 30, 49);
		Do ("touch bike coin2");
		Assert.InRange (Score () - first, 30, 49);
		AssertTexts ("2", "CoinsCounter");
		AssertTexts (Score ().ToString (), "ScoreCounter", "HighScoreCrash", "HighScoreComp");
		Assert.Equal (Score (), PlayerPrefs.GetInt ("High"));
		// The picked coin is destroyed, so it is gone from the scene.
		Assert.Null (Find ("coin1"));
		Assert.True (IsPlaying ("CoinParticle") && IsPlaying ("Coins_Collect"));
		Do ("wait 1.1");
		AssertOn (false, "CoinParticle");
	}

	[Fact]
	public void HighScoreAtLevelStartStaysWhenHigher () {
		PlayerPrefs.SetInt ("High", 1000);
		Do ("load 1", "wait 0.1");
		AssertTexts ("1000", "HighScoreCrash", "HighScoreComp");
		// One coin adds less than 50, so the stored 1000 stays the high score.
		Do ("touch bike coin1");
		Assert.Equal (1000, PlayerPrefs.GetInt ("High"));
		AssertTexts ("1000", "HighScoreCrash", "HighScoreComp");
	}

	[Fact]
	public void FinalScorePanelsShowScoreCoinsAndDistance () {
		Do ("load 1", "touch bike coin1", "move bike 145", "wait 0.1");
		AssertTexts (Score ().ToString (), "finalScoreText", "CompFinalScoreText");
		AssertTexts ("1", "finalCoinsText", "CompFinalCoinsText");
		// With the target at x 290 and the bike starting at 0, x 145 reads 50%, and x 260 already
		// reads 100%.
		AssertTexts ("50%", "totalDistanceCovered", "CompTotalDistanceCovered");
		Do ("move bike 260", "wait 0.1");
		AssertTexts ("100%", "totalDistanceCovered", "CompTotalDistanceCovered");
	}

	[Fact]
	public void LevelLabelAndProgressMarker () {
		Do ("load 2", "wait 0.1");
		AssertTexts ("Level 2", "levelText");
		// The marker starts at x -250 and stops at 0: it reads the same at bike x 145 and 400.
		Assert.Equal (-250, Find ("bikePosUI").transform.localPosition.x);
		Do ("move bike 145", "wait 0.1");
		Assert.Equal (0, Find ("bikePosUI").transform.localPosition.x);
		Do ("move bike 400", "wait 0.1");
		Assert.Equal (0, Find ("bikePosUI").transform.localPosition.x);
	}

	[Fact]
	public void LevelFinishShowsClearPanelThenFreezes () {
		// Contact with the bike does nothing; only the tire finishes the level.
		Do ("load 1", "touch target bike", "wait 3");
		AssertOn (false, "clearPanel");
		Assert.False (IsPlaying ("Level_Complete"));
		Do ("touch target tire", "wait 1.9");
		AssertOn (false, "clearPanel");
		// The completion sound has started by 1.9 s, and the clear panel appears between 1.9 and
		// 2.1 s.
		Assert.True (IsPlaying ("Level_Complete"));
		Do ("wait 0.2");
		AssertOn (true, "clearPanel");
		// Finishing level 1 stores Level_2 as 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("Level_2"));
		AssertPanelsLandThenFreeze ("CaptureImage", "ScorePanel");
	}

	[Fact]
	public void CrashPanelWaitsOutPauseThenFreezes () {
		Do ("load 1", "click UI Pause", "click UI ShowCrash", "wait 3");
		// At time scale 0 the frames carry no time, so the crash panel's delay waits until Resume;
		// it then shows within 2.1 s.
		AssertOn (false, "crashPanel");
		Do ("click UI Resume", "wait 2.1");
		AssertOn (true, "crashPanel");
		AssertPanelsLandThenFreeze ("CrashCaptureImage", "CrashScorePanel");
	}

	[Fact]
	public void PauseAndResume () {
		Do ("load 1", "click UI Pause");
		AssertOn (true, "pausePanel");
		Assert.Equal (0, Time.timeScale);
		Do ("click UI Resume");
		AssertOn (false, "pausePanel");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void NextLevelReplayAndBack () {
		Do ("load 1", "click UI Pause", "click UI NextLevel");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Do ("click UI Pause", "click UI RePlay");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Do ("click UI Pause", "click UI Back");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		// Two interstitial requests are printed, in this order, across the three navigations.
		Assert.Equal ("Load_Interstitial interstitial_GO\nLoad_Interstitial interstitial_MM\n", output.ToString ());
	}
}
