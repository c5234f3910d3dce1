/*
 * Tests for the round's clock, time penalties, game over, checkpoints and pause menu, run by
 * stepping simulated time and reading back what the GUI recorded. Frame clears the recorded draws
 * before calling the checkpoint's OnGUI, so every assertion sees only the latest frame. Click
 * turns a screen fraction into a pixel click and runs a zero-length frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : LevelTest {
	void Frame (float seconds) {
		Time.Advance(seconds);
		GUI.drawn.Clear();
		level.check.OnGUI();
	}

	void Click (float x, float y) {
		GUI.click = new Vector2(x * Screen.width, y * Screen.height);
		Frame(0);
	}

	/// <summary>
	/// Takes the last full-screen draw, which carries the clock, penalty or game-over text; Last
	/// throws if the frame drew none.
	/// </summary>
	static GUI.Drawn Clock => GUI.drawn.Last(d => d.rect.Equals(new Rect(0, 0, Screen.width, Screen.height)));

	[Fact]
	public void ClockCountsDownAndBlinksUnderFiftyWhileTheScoreRises () {
		// Twenty frames of 0.0625 s make 1.25 s elapsed.
		for (int i = 0; i < 20; i++) Frame(0.0625f);
		Assert.Equal(1, main.levelscore);
		Assert.StartsWith("01:28:", Clock.text);
		level.check.colorblink = Color.red;
		Frame(0);
		Assert.Equal("1", GUI.drawn[2].text);
		Assert.Equal(Color.white, Clock.textColor);
		// This adds 40 s, for 41.25 s in total, so the clock reads 00:48, below fifty, and the
		// blink colour set just before is used.
		Frame(40);
		level.check.colorblink = Color.red;
		Frame(0);
		Assert.StartsWith("00:48:", Clock.text);
		Assert.Equal(Color.red, Clock.textColor);
	}

	[Fact]
	public void PenaltyCostsFiveSecondsPerCheckpointAndShowsForFive () {
		// Three checkpoints at five seconds each give the 15 s taken from startTime.
		level.check.erreichtecheckpoints = 3;
		main.zeitverlust = 1;
		Frame(1);
		Assert.Equal(0, main.zeitverlust); Assert.Equal(-15, level.check.startTime);
		Assert.Equal(" -15 Seconds ", Clock.text); Assert.Equal(Color.red, Clock.textColor);
		main.zeitverlust = 1;
		// At 4 s the penalty text is still up, so the new flag waits; one more second applies it,
		// taking startTime to -30.
		Frame(4);
		Assert.Equal(1, main.zeitverlust); Assert.Equal(-15, level.check.startTime);
		Frame(1);
		Assert.Equal(0, main.zeitverlust); Assert.Equal(-30, level.check.startTime);
	}

	[Fact]
	public void GameOverFreezesKeepsTheHighscoreAndOffersRetryAndMenu () {
		PlayerPrefs.SetInt("highscore", 50);
		main.levelscore = 40;
		Frame(91);
		Assert.Equal("Game Over!", Clock.text);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(50, PlayerPrefs.GetInt("highscore"));
		Assert.Contains(GUI.drawn, d => d.text == "Score: 40");
		// A score raised after game over still updates the stored highscore on the next frame.
		main.levelscore = 60;
		Frame(0);
		Assert.Equal(60, PlayerPrefs.GetInt("highscore"));
		Click(0.5f, 0.45f);
		Assert.Equal("Environment", Application.loadedLevelName); Assert.Null(GameObject.Find("Player"));
		Click(0.5f, 0.55f);
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void CheckpointRefillsTheClockMovesOnAndPaysABonusFromTheSecond () {
		checkpoint check = level.check;
		Collider car = level.car.gameObject.GetComponent<Collider>();
		// A collider other than the car leaves the checkpoint at 300.
		check.OnTriggerStay(level.pickup.GetComponent<Collider>());
		Assert.Equal(300, check.transform.parent.position.z);
		Frame(20);
		// The first pass resets startTime to 20, moves the gate to 2550 and pays no bonus.
		check.OnTriggerStay(car);
		Assert.Equal(20, check.startTime); Assert.Equal(2550, check.transform.parent.position.z);
		Assert.Equal("", check.checkpointtext);
		Frame(25);
		Assert.Equal(1, check.erreichtecheckpoints);
		main.levelscore = 200;
		check.OnTriggerStay(car);
		// A bonus of 1300 is added to the 200 score, giving 1500.
		Assert.Equal("Checkpoint 1: +1300 Time Bonus", check.checkpointtext); Assert.Equal(1500, main.levelscore);
		Frame(0);
		Assert.Contains(GUI.drawn, d => d.text == check.checkpointtext && d.textColor.Equals(Color.green));
		Frame(5);
		Assert.Equal("", check.checkpointtext); Assert.Equal(2, check.erreichtecheckpoints);
		Frame(41);
		check.OnTriggerStay(car);
		Assert.Equal("Checkpoint 2: +0 Time Bonus", check.checkpointtext);

		// At 500 m before the gate a yellow distance hint shows; at 50 m it is gone.
		level.car.transform.position = new Vector3(0, 30, check.transform.position.z - 500);
		check.Update();
		Frame(0);
		Assert.Contains(GUI.drawn, d => d.text == "Checkpoint: 500 meters" && d.textColor.Equals(Color.yellow));
		level.car.transform.position = new Vector3(0, 30, check.transform.position.z - 50);
		check.Update();
		Frame(0);
		Assert.DoesNotContain(GUI.drawn, d => d.text.StartsWith("Checkpoint:"));
	}

	[Fact]
	public void PauseMutesAndRestartIsOfferedOnlyAfterTenSeconds () {
		// Restart is hidden at 1 s and offered once ten more seconds have passed.
		Time.Advance(1);
		Click(0.96f, 0.05f);
		Assert.Equal(0, Time.timeScale); Assert.Equal(0, AudioListener.volume);
		Assert.DoesNotContain(GUI.drawn, d => d.text == "Restart");
		Click(0.5f, 0.35f);
		Assert.Equal(1, Time.timeScale);
		Frame(10);
		Assert.Equal(1, AudioListener.volume);
		Click(0.96f, 0.05f);
		Assert.Contains(GUI.drawn, d => d.text == "Restart");
		Click(0.5f, 0.45f);
		Assert.Equal(0, Time.timeSinceLevelLoad); Assert.Null(GameObject.Find("Player"));
		Click(0.5f, 0.55f);
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}
}
