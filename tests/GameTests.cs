/*
 * Drives the game one scripted line at a time and checks scenes, texts, cameras, scores, saved
 * prefs and the logged sounds that follow. Each test gets its own prefs file and a new run from
 * the constructor, so prefs saved in one test are not read by the next. StartGame and Throw build
 * the common line sequences. Obj, TextOf, Turns and BallColour read state back from the live
 * objects after the lines have run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes with the example's lines, as a player would.
public class GameTests
{
	public GameTests()
	{
		// PlayerPrefs reads and writes this path on every call, so a new file per test keeps prefs
		// set before a game starts, as in the sensitivity tests, out of later tests.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Arcade.Start();
	}

	/// <summary>
	/// Each line's returned text is joined with newlines, so one Assert.Contains on the result
	/// checks every line of the call.
	/// </summary>
	static string Play(params string[] lines) => string.Join("\n", lines.Select(Arcade.Line));

	/// <summary>
	/// For players = 2 this gives two coin presses, a click on twoP and a four-second wait; one
	/// coin is spent per player, and four seconds is just enough for the Game scene to load.
	/// </summary>
	static string StartGame(int players) => Play(Enumerable.Repeat("press Coin", players).Concat(new[] { "click " + new[] { "oneP", "twoP", "threeP", "fourP" }[players - 1], "wait 4" }).ToArray());

	/// <summary>
	/// One whole throw: enter and leave the ring's trigger, then five seconds, which the ring test
	/// shows is enough for the turn to pass and the player camera to return.
	/// </summary>
	static string Throw(string ring) => Play("enter " + ring, "leave " + ring, "wait 5");

	/// <summary>
	/// Single throws unless exactly one object has the name, so each lookup also checks that the
	/// name is unique.
	/// </summary>
	static GameObject Obj(string name) => Engine.objects.Single(o => o.name == name);

	/// <summary>
	/// TextMesh first, then a UI Text; an object with neither throws a NullReferenceException.
	/// </summary>
	static string TextOf(string name) => Obj(name).GetComponent<TextMesh>()?.text ?? Obj(name).GetComponent<UnityEngine.UI.Text>().text;

	static string Scene => SceneManager.GetActiveScene().name;

	/// <summary>
	/// FindWithTag returns only an active object; the one tagged Finish carries both Players and
	/// MasterMenu in these tests.
	/// </summary>
	static Players Turns => GameObject.FindWithTag("Finish").GetComponent<Players>();

	static Color BallColour => GameObject.FindWithTag("GameController").GetComponent<GameLogic>().playBall.GetColor("_SpecColor");

	[Fact]
	public void CoinAddsACreditAndShowsTheButtonsItPaysFor()
	{
		string said = Play("press Coin", "press Coin");
		Assert.Equal(2, GameObject.FindWithTag("Finish").GetComponent<MasterMenu>().credits);
		Assert.Equal("Credits = 2", TextOf("coinCount"));
		// Two credits pay for up to two players, so the three-player button stays hidden.
		Assert.True(Obj("oneP").activeSelf && Obj("twoP").activeSelf && !Obj("threeP").activeSelf);
		Assert.Contains("sound coin", said);
	}

	[Fact]
	public void StartTakesTheCreditsAndLoadsTheGameFourSecondsLater()
	{
		// Three coins less two for a two-player start leave one credit, and 3.9 seconds is still
		// short of the load, which comes after 0.1 more.
		string said = Play("press Coin", "press Coin", "press Coin", "click twoP", "wait 3.9");
		Assert.Contains("sound begingame", said);
		Assert.Equal("Credits = 1", TextOf("coinCount"));
		Assert.Equal("Menu", Scene);
		Play("wait 0.1");
		Assert.Equal("Game", Scene);
		Assert.Equal(2, Turns.numberofPlayers);
	}

	[Fact]
	public void ASecondStartWhileOneIsPendingIsIgnored()
	{
		// The second click is ignored while the first start is pending: one credit is taken (three
		// become two) and the game has one player.
		Play("press Coin", "press Coin", "press Coin", "click oneP", "click twoP", "wait 4");
		Assert.Equal(2, GameObject.FindWithTag("Finish").GetComponent<MasterMenu>().credits);
		Assert.Equal(1, Turns.numberofPlayers);
	}

	[Fact]
	public void ServiceAndExitWorkFromTheMenuAndInPlay()
	{
		Play("press Service");
		Assert.Equal("Service", Scene);
		// A new run is needed because the previous press left the Menu.
		Arcade.Start();
		Play("press Exit");
		Assert.Equal("Creds", Scene);
		Arcade.Start();
		StartGame(1);
		// StartGame(1) spent its only credit, so the single credit seen next comes from this coin
		// pressed in play.
		Assert.Contains("sound coin", Play("press Coin"));
		Assert.Equal(1, GameObject.FindWithTag("Finish").GetComponent<MasterMenu>().credits);
		Play("press Service", "wait 1");
		Assert.Equal("Service", Scene);
		Assert.Null(GameObject.FindWithTag("GameController"));
	}

	[Fact]
	public void ServiceSavesTheSensitivityAndInversionThatPlayReads()
	{
		// Set before Service loads, so its horizontal label starts at the saved 1.50.
		PlayerPrefs.SetFloat("SensitivityX", 1.5f);
		Play("press Service");
		Assert.Equal("-----Horizontal: 1.50", TextOf("xText"));
		Play("slider sX 0.5", "slider sY 2", "click save");
		Assert.Equal("0.50", TextOf("hValue"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("SensitivityX"));
		// The save reaches the prefs at once, but the label keeps its old text until a second has
		// passed.
		Assert.Equal("-----Horizontal: 1.50", TextOf("xText"));
		Play("wait 1");
		Assert.Equal("0.50", TextOf("xText"));
		Assert.Equal("2.00", TextOf("yText"));
		Play("toggle invertH on", "click save", "wait 1", "click back", "press Service");
		Assert.True(Obj("invertH").GetComponent<UnityEngine.UI.Toggle>().isOn);
		// With inversion on, the label shows the sensitivity negated: 0.50 becomes -0.50.
		Assert.Equal("-----Horizontal: -0.50", TextOf("xText"));
		Play("click back");
		Assert.Equal("Menu", Scene);
		StartGame(1);
		Assert.Equal(-0.5f, Obj("Settings").GetComponent<Settings>().sensX);
		Assert.Equal(2f, Obj("Settings").GetComponent<Settings>().sensY);
	}

	[Fact]
	public void MouseMovementInTheZoneThrowsTheBallWithTheSettingsSensitivity()
	{
		PlayerPrefs.SetFloat("SensitivityX", 1f);
		PlayerPrefs.SetFloat("SensitivityY", 2f);
		StartGame(1);
		Obj("Settings").GetComponent<Settings>().invertX = true;
		// The two-second wait ends the throw hold; with sensitivities 1 and 2 and invertX set, a
		// mouse move of (3, 4) adds (-3, 0, 8): x is 3 times 1 negated, z is 4 times 2.
		string said = Play("enter ballTrigger", "wait 2", "mouse 3 4");
		Assert.Equal(new Vector3(-3f, 0f, 8f), Obj("ball").GetComponent<Rigidbody>().velocity);
		Assert.Contains("sound ballWhoosh", said);
	}

	[Fact]
	public void TheBallStaysStillWithinTwoSecondsOfArrivingAndOutsideTheZone()
	{
		PlayerPrefs.SetFloat("SensitivityY", 1f);
		StartGame(1);
		// At 1.9 seconds the two-second hold still blocks the move; after 0.1 more, leaving the
		// trigger takes the ball out of the zone, so the move is still ignored.
		Play("enter ballTrigger", "wait 1.9", "mouse 0 5");
		Assert.Equal(Vector3.zero, Obj("ball").GetComponent<Rigidbody>().velocity);
		Play("wait 0.1", "leave ballTrigger", "mouse 0 5");
		Assert.Equal(Vector3.zero, Obj("ball").GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void ARingScoresForThePlayerWhoseTurnItIsThenTheTurnPasses()
	{
		StartGame(2);
		string said = Play("enter FiftyScore");
		Assert.Equal("Player 1 = 50", TextOf("p1Score"));
		Assert.Equal("0050", TextOf("cScore"));
		Assert.True(Obj("reviewCamera").activeSelf);
		Assert.Contains("sound fiftyLines", said);
		Assert.Contains("sound midScores", said);
		Play("leave FiftyScore", "wait 5");
		// Five seconds after leaving, the turn index is 1, shown as player number 2 with a green
		// ball.
		Assert.Equal(1, Turns.CurrentPlayer);
		Assert.Equal("2", TextOf("pNumDisplay"));
		Assert.Equal(Color.green, BallColour);
		Assert.True(Obj("playerCamera").activeSelf);
		Throw("TenScore");
		Assert.Equal("Player 2 = 10", TextOf("p2Score"));
		Assert.Equal(0, Turns.CurrentPlayer);
		Assert.Equal(Color.red, BallColour);
		Assert.Equal("7", TextOf("ballsLeft"));
	}

	[Fact]
	public void ScoreTextsAndTheHighScoreBoxKeepFourDigits()
	{
		StartGame(1);
		// With a fresh prefs file the score and the high-score box both show 0000; 50 then shows
		// as 0050, and 50 plus 100 as 0150.
		Play("enter NoScore");
		Assert.Equal("0000", TextOf("cScore"));
		Assert.Equal("0000", TextOf("scoreBoxHS"));
		Play("leave NoScore", "wait 5");
		Throw("FiftyScore");
		Assert.Equal("0050", TextOf("cScore"));
		Throw("HundredScore");
		Assert.Equal("0150", TextOf("cScore"));
		Assert.Equal("0150", TextOf("scoreBoxHS"));
	}

	[Fact]
	public void OutOfBoundsShowsItsCameraScoresNothingThenReviews()
	{
		StartGame(1);
		string said = Play("enter ooBCam");
		Assert.True(Obj("oobCamera").activeSelf);
		Assert.Contains("sound laughs", said);
		Assert.Contains("sound outBoundsLines", said);
		// The review camera follows six seconds after the out-of-bounds camera, with no points
		// added.
		Play("wait 6");
		Assert.True(Obj("reviewCamera").activeSelf);
		Assert.Equal("Player 1 = 0", TextOf("p1Score"));
		Play("wait 5");
		Assert.Equal("7", TextOf("ballsLeft"));
	}

	[Fact]
	public void OutOfBoundsCountsOncePerBall()
	{
		StartGame(1);
		Play("enter ooBCam", "leave ooBCam");
		// A second entry on the same ball plays no laugh; after the review and the next ball (6
		// then 5 seconds) it laughs again.
		Assert.DoesNotContain("sound laughs", Play("enter ooBCam", "leave ooBCam"));
		Play("wait 6", "wait 5");
		Assert.Contains("sound laughs", Play("enter ooBCam"));
	}

	[Fact]
	public void DeadBallSendsTheBallAwayAndReviewsASecondLater()
	{
		StartGame(1);
		Play("press DeadBall");
		Assert.False(Obj("reviewCamera").activeSelf);
		Play("wait 1");
		Assert.True(Obj("reviewCamera").activeSelf);
		// Dead Ball puts the ball at Ballthrow's awayPos of (0, -10, 0) and brings the review
		// camera a second later.
		Assert.Equal(new Vector3(0f, -10f, 0f), Obj("ball").transform.position);
		Assert.Equal("Player 1 = 0", TextOf("p1Score"));
	}

	[Fact]
	public void ALaneCameraSwitchesThenHoldsFor175Seconds()
	{
		StartGame(1);
		Play("wait 2", "wait 2", "enter CentreCam");
		Assert.True(Obj("topCamera").activeSelf);
		// 1.7 seconds after the switch is still inside the 1.75-second hold, so LCam leaves the
		// top camera on.
		Play("wait 1.7", "enter LCam");
		Assert.True(Obj("topCamera").activeSelf);
		// LCam must be left and entered again, as Engine.Trigger sends OnTriggerEnter only for a
		// new contact.
		Play("leave LCam", "wait 0.05", "enter LCam");
		Assert.True(Obj("leftCamera").activeSelf);
		Assert.False(Obj("topCamera").activeSelf);
	}

	[Fact]
	public void AfterTheLastBallTheGameEndsAndStartGoesBackToTheMenu()
	{
		StartGame(1);
		for (int i = 0; i < 9; i++)
			Throw("TenScore");
		string said = Play("wait 0.1");
		Assert.Contains("sound endGame", said);
		Assert.Contains("sound endTrack", said);
		// The score-camera animation comes within two more seconds; the start prompt shows five
		// seconds after that.
		Assert.Contains("animation ScoreCamera", Play("wait 2"));
		Assert.False(Obj("pressStart").activeSelf);
		Play("wait 5");
		Assert.True(Obj("pressStart").activeSelf);
		Play("press Start");
		Assert.Equal("Menu", Scene);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(3)]
	public void TheGameEndsOnlyAfterEveryPlayersNinthBall(int players)
	{
		StartGame(players);
		// 9 times players less one throws (8, or 26 with three players) must not end the game; the
		// next throw does.
		for (int i = 1; i < 9 * players; i++)
			Throw("NoScore");
		Assert.DoesNotContain("sound endGame", Play("wait 0.1"));
		Throw("NoScore");
		Assert.Contains("sound endGame", Play("wait 0.1"));
	}

	[Fact]
	public void TheHighScoreIsKeptBetweenRuns()
	{
		StartGame(1);
		Throw("HundredScore");
		Assert.Equal(100, PlayerPrefs.GetInt("high"));
		// A new run keeps the same prefs path, so the saved high of 100 shows as 0100.
		Arcade.Start();
		StartGame(1);
		Assert.Equal("0100", TextOf("scoreBoxHS"));
	}

	[Fact]
	public void EachTurnShowsThePlayersLabelForTwoSecondsAndTheLogoFades()
	{
		Assert.Contains("sound whoosh", StartGame(2));
		Assert.True(Obj("label1").GetComponent<GUITexture>().enabled);
		Play("wait 2");
		Assert.False(Obj("label1").GetComponent<GUITexture>().enabled);
		Assert.True(Obj("PlayerLabel").GetComponent<GUITexture>().enabled);
		// 250 frames of 0.02 seconds, five seconds in all, are enough for the logo to fade and be
		// disabled.
		Play(Enumerable.Repeat("wait 0.02", 250).ToArray());
		Assert.False(Obj("PlayerLabel").GetComponent<GUITexture>().enabled);
		Throw("TenScore");
		Assert.True(Obj("label2").GetComponent<GUITexture>().enabled);
	}

	[Fact]
	public void TheReviewCameraLooksAtTheBall()
	{
		StartGame(1);
		Play("enter TenScore", "wait 1");
		Transform cam = Obj("reviewCamera").transform;
		// The camera's forward is the unit vector from it to the ball; the next check rules out
		// Transform's starting forward of (0, 0, 1).
		Assert.Equal((Obj("ball").transform.position - cam.position).normalized, cam.forward);
		Assert.NotEqual(new Vector3(0f, 0f, 1f), cam.forward);
	}

	[Fact]
	public void ExitInPlayShowsTheScoresThenWaitsForAKey()
	{
		StartGame(1);
		Throw("FiftyScore");
		// Exit in play shows the last and all-time scores within three seconds; the press-key
		// prompt and its sound come in the next three.
		Play("press Exit", "wait 3");
		Assert.Equal("Last game: 50", TextOf("last"));
		Assert.Equal("All time: 50", TextOf("allTime"));
		Assert.False(Obj("PressKey").activeSelf);
		Assert.Contains("sound pressKey", Play("wait 3"));
		Assert.True(Obj("PressKey").activeSelf);
		Play("press Exit");
		// Exit on the score screen sets Application.isQuitting, while Start goes back to the Menu.
		Assert.True(Application.isQuitting);
		Play("press Start");
		Assert.Equal("Menu", Scene);
	}
}
