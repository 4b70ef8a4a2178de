/*
 * Drives the Home, End and Play scenes through Engine.Load, Engine.Tap and Engine.Run, then checks
 * the Common flags, PlayerPrefs keys, sprite ids and texts they leave behind. Each test starts
 * from the state GameTest resets, so any sound, saved level or FB setting a test depends on is set
 * before its first Load. Time moves only through Engine frames, so the seconds given to Run and
 * RunUntil place each assertion before or after the dialog's lifetime, the first tap that fires
 * and the circle's speed changes. Online and the FB fields decide whether a Share tap shows the
 * dialog or goes through sign-in and posting.
 */
using System.Linq;
using Facebook;
using UnityEngine;
using Xunit;

/// <summary>J1 to J11, through the example's scenes.</summary>
public class SceneTests : GameTest {

	/// <summary>
	/// Looked up on every read rather than kept, so after a second Engine.Load it refers to the new
	/// scene's circle.
	/// </summary>
	static Circle circle { get { return GameObject.Find("Circle").GetComponent<Circle>(); } }

	/// <summary>Play at level 1, from the first frame at which a tap fires.</summary>
	static void StartPlay() {
		Engine.Load("Play");
		// 0.6 s is past the half second before which a tap fires nothing, as
		// TapsFireTheFrontBallFromHalfASecondAndTheRestMoveUp shows.
		Engine.Run(0.6f);
	}

	[Fact]
	public void HomeOpensWithSoundOnAtFirstRunAndTheSavedStateLater() {
		// With no aaSound key saved yet, Home turns sound on and saves 1.
		Engine.Load("Home");
		Assert.True(Common.sound);
		Assert.Equal(1, PlayerPrefs.GetInt("aaSound"));
		// A saved 0 must win over the first-run default on the next load, with sprite 2 shown.
		PlayerPrefs.SetInt("aaSound", 0);
		Engine.Load("Home");
		Assert.False(Common.sound);
		Assert.Equal(2, Sprite("Sound"));
	}

	[Fact]
	public void SoundToggleFlipsAndClicksOnlyWithSoundOn() {
		Engine.Load("Home");
		AudioSource click = GameObject.Find("Home").GetComponent<AudioSource>();
		Engine.Tap("Sound");
		// Sound off must also silence the click, so the Play tap adds no one-shot.
		Assert.Equal(new object[] { false, 2, 0 }, new object[] { Common.sound, Sprite("Sound"), PlayerPrefs.GetInt("aaSound") });
		Engine.Tap("Play");
		Assert.Equal(0, click.oneShots);
		// End shows sprite 2 for the saved off state; turning sound on there shows 3, saves 1, and
		// only then does a Play tap click once.
		Engine.Load("End");
		click = GameObject.Find("End").GetComponent<AudioSource>();
		Assert.Equal(2, Sprite("Sound"));
		Engine.Tap("Sound");
		Assert.Equal(new object[] { true, 3, 1 }, new object[] { Common.sound, Sprite("Sound"), PlayerPrefs.GetInt("aaSound") });
		Engine.Tap("Play");
		Assert.Equal(1, click.oneShots);
	}

	[Fact]
	public void PlayLoadsFromHomeAndEnd() {
		Engine.Load("Home");
		Engine.Tap("Play");
		Assert.Equal("Play", Application.loadedLevelName);
		Engine.Load("End");
		Engine.Tap("Play");
		Assert.Equal("Play", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Home")]
	[InlineData("End")]
	public void ShareOfflineShowsTheDialogFor2SecondsThenWorksAgain(string scene) {
		Engine.Load(scene);
		Engine.Tap("Share");
		// 1.9 s still shows the dialog and 2.1 s has closed it, bracketing a 2 second lifetime; a
		// later tap must open it again.
		Engine.Run(1.9f);
		Assert.NotNull(GameObject.Find("Dialog"));
		Engine.Run(0.2f);
		Assert.Null(GameObject.Find("Dialog"));
		Engine.Tap("Share");
		Assert.NotNull(GameObject.Find("Dialog"));
	}

	[Fact]
	public void HomeIgnoresPlayUntilTheDialogCloses() {
		Engine.Load("Home");
		Engine.Tap("Share");
		// This tap comes while the dialog is up and is dropped, not kept for later: Home is still
		// loaded after the tap at 1.9 s.
		Engine.Tap("Play");
		Engine.Run(1.9f);
		Engine.Tap("Play");
		Assert.Equal("Home", Application.loadedLevelName);
		Engine.Run(0.2f);
		Engine.Tap("Play");
		Assert.Equal("Play", Application.loadedLevelName);
	}

	[Fact]
	public void ShareOnlinePostsAndReadsTheProfileAndHomeUnlocksOnTheFeedCallback() {
		// The connection check now succeeds, so Share signs in and posts instead of opening the
		// dialog.
		Online();
		Engine.Load("Home");
		Engine.Tap("Share");
		// Play stays ignored until the feed callback, which arrives within the next 0.1 s.
		Engine.Tap("Play");
		Assert.Equal("Home", Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("public_profile,user_friends,email", FB.Scope);
		Assert.Equal("http://203.0.113.10:2014/TK-1000.png", FB.Posted["picture"]);
		Assert.Contains("Logged in. ID: 1", log.ToString());
		// Carriage returns are removed so the check holds whatever line ending Console writes.
		Assert.Contains("APICallback\nSystem.Collections.Generic.Dictionary", log.ToString().Replace("\r", ""));
		Assert.Null(GameObject.Find("Dialog"));
		Engine.Tap("Play");
		Assert.Equal("Play", Application.loadedLevelName);
	}

	[Fact]
	public void ShareFromEndAsksToPublishAndRetriesAFailedRequest() {
		Online();
		// One API error fails the first request; the log must show the error callback followed by
		// a successful retry.
		FB.ApiErrors = 1;
		Engine.Load("End");
		Engine.Tap("Share");
		Engine.Run(0.1f);
		Assert.EndsWith("publish_actions", FB.Scope);
		Assert.Equal("aa+", FB.Posted["linkName"]);
		Assert.Contains("APICallback\nError: the request failed\nAPICallback\nSystem.Collections.Generic.Dictionary", log.ToString().Replace("\r", ""));
	}

	[Theory]
	[InlineData("Home")]
	[InlineData("End")]
	public void ShareWorksAgainAfterACancelledLoginAndRetriesAFailedRequest3Times(string scene) {
		Online();
		// A cancelled login must not leave Share stuck: the second tap still signs in and posts.
		FB.LoginCancelled = true;
		Engine.Load(scene);
		Engine.Tap("Share");
		Engine.Run(0.1f);
		FB.LoginCancelled = false;
		// Ten queued errors leaving 6 means four requests were made, the first plus 3 retries,
		// e.g. 10 - 4 = 6, and no more.
		FB.ApiErrors = 10;
		Engine.Tap("Share");
		Engine.Run(1);
		Assert.Equal(6, FB.ApiErrors);
	}

	[Fact]
	public void PlaySetsUpTheSavedLevel() {
		// Sound on so the music check below can hold.
		Common.sound = true;
		Engine.Load("Play");
		Engine.Run(0.1f);
		// With no saved level, level 1 is saved and map entry 0 applied: speed 30 and type 1,
		// Touch 3 from its 3 balls, Perfect 2 from its win of 2, and 4 sockets.
		Assert.Equal(1, PlayerPrefs.GetInt("hasLevelaa"));
		Assert.Equal(new object[] { 30f, 1 }, new object[] { circle.Speed, circle.Type });
		Assert.Equal(new[] { "Touch 3", "Perfect 2", "1" }, new[] { Text("Touch"), Text("Perfect"), Text("Level(Clone)") });
		Assert.True(GameObject.Find("ControlCircle").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(circle.transform.position, GameObject.Find("Level(Clone)").transform.position);
		LoadQue loadQue = GameObject.Find("LoadQue").GetComponent<LoadQue>();
		GameObject[] sockets = All("Que(Clone)");
		Assert.Equal(4, sockets.Length);
		// Sockets take the first four listToaDo positions in order, turned 270, 90, 180 and 0
		// degrees.
		Assert.Equal(loadQue.listToaDo.Take(4), sockets.Select(s => s.transform.localPosition));
		Assert.Equal(new float[] { 270, 90, 180, 0 }, sockets.Select(s => s.transform.localEulerAngles.z));
		GameObject[] balls = All("Bong(Clone)");
		// Balls are numbered 3, 2, 1, each higher than the next.
		Assert.Equal(new[] { "3", "2", "1" }, balls.Select(b => b.transform.GetComponentInChildren<TextMesh>().text));
		Assert.True(balls[0].transform.position.y > balls[1].transform.position.y);
		Assert.True(balls[1].transform.position.y > balls[2].transform.position.y);
		Common.sound = false;
		Engine.Load("Play");
		Assert.False(GameObject.Find("ControlCircle").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void CircleSpinsAtTheLevelSpeed() {
		Engine.Load("Play");
		float start = circle.transform.localEulerAngles.z;
		Engine.Run(1);
		// Type 1 at speed 30 turns 30 degrees in one second.
		Assert.Equal(30, circle.transform.localEulerAngles.z - start, 0);
	}

	[Theory]
	[InlineData(1, 30, 30, 2)]
	[InlineData(2, 30, 45, 2)]
	[InlineData(3, -30, 45, 2)]
	[InlineData(4, -30, -30, 2)]
	[InlineData(5, 45, 45, 1)]
	[InlineData(6, -60, 45, 1)]
	[InlineData(7, -60, 45, 1)]
	public void EachCircleTypeSpinsAndTogglesAsDocumented(int type, float first, float after, float period) {
		// Spin samples 0.5 s from 0.1 s, then again after one period; for period 2 the second run
		// lasts 1.5 s, so the sample covers 2.1 to 2.6 s, past the change at 2 s.
		Engine.Load("Play");
		circle.Type = type;
		Engine.Run(0.1f);
		Assert.Equal(first, Spin(0.5f), 0);
		Engine.Run(period - 0.6f + 0.1f);
		Assert.Equal(after, Spin(0.5f), 0);
	}

	[Fact]
	public void StoppedPlayHoldsTheCircleAndCancelsItsToggle() {
		Engine.Load("Play");
		circle.Type = 2;
		Engine.Run(1);
		// A type 2 circle toggled at 2 s would spin 45 by now; reading 30 after the restart shows
		// the stop cancelled the toggle scheduled before it.
		Common.playGame = false;
		Assert.Equal(0, Spin(0.5f), 0);
		Common.playGame = true;
		Engine.Run(0.6f);
		Assert.Equal(30, Spin(0.5f), 0);
	}

	/// <summary>Degrees a second over that time.</summary>
	static float Spin(float seconds) {
		float start = circle.transform.localEulerAngles.z;
		Engine.Run(seconds);
		// Adding 540, taking % 360 and subtracting 180 maps the change to -180..180, so a wrap
		// past 360 is not read as a turn back; e.g. 350 to 5 degrees gives (5 - 350 + 540) % 360 -
		// 180 = 15.
		return ((circle.transform.localEulerAngles.z - start + 540) % 360 - 180) / seconds;
	}

	[Fact]
	public void TapsFireTheFrontBallFromHalfASecondAndTheRestMoveUp() {
		Engine.Load("Play");
		// A tap at 0.3 s fires nothing, so Touch stays 3.
		Engine.Run(0.3f);
		Engine.Tap(Vector2.zero);
		Assert.Equal("Touch 3", Text("Touch"));
		Engine.Run(0.3f);
		GameObject[] balls = All("Bong(Clone)");
		Vector3 front = balls[0].transform.localPosition;
		// This tap fires the front ball, which rises over 1 unit in 0.15 s while the second ball
		// takes its old place.
		Engine.Tap(Vector2.zero);
		Engine.Run(0.15f);
		Assert.Equal("Touch 2", Text("Touch"));
		Assert.True(balls[0].transform.localPosition.y > front.y + 1);
		Assert.Equal(front, balls[1].transform.localPosition);
		Engine.Run(0.2f);
		// The next tap fires balls[1], now in front.
		Engine.Tap(Vector2.zero);
		float y = balls[1].transform.position.y;
		Engine.Run(0.1f);
		Assert.True(balls[1].transform.position.y > y + 0.5f);
	}

	[Fact]
	public void ABallThatMeetsAFreeSocketLandsInIt() {
		// Sound on so the socket's landing one-shot is counted.
		Common.sound = true;
		StartPlay();
		Engine.Tap(Vector2.zero);
		Engine.Run(0.5f);
		// The fired ball lands in socket 1: it is deactivated, SoGanQue shows 3, Perfect drops to
		// 1, the socket turns into a trigger and play goes on.
		GameObject socket = All("Que(Clone)")[1];
		Assert.False(All("Bong(Clone)")[0].activeSelf);
		Assert.Equal("3", Text("SoGanQue"));
		Assert.Equal("Perfect 1", Text("Perfect"));
		Assert.Equal(1, socket.GetComponent<AudioSource>().oneShots);
		Assert.True(socket.collider2D.isTrigger);
		Assert.True(Common.playGame);
	}

	[Fact]
	public void LandingAllNeededWinsAndSavesTheNextLevel() {
		StartPlay();
		Engine.Tap(Vector2.zero);
		Engine.Run(2);
		Engine.Tap(Vector2.zero);
		// Two landings meet level 1's win of 2; within 0.75 s more play stops and socket 0 has
		// grown to between 2 and 3.
		RunUntil(() => Common.winner, 0.5f);
		GameObject socket = All("Que(Clone)")[0];
		Engine.Run(0.75f);
		Assert.False(Common.playGame);
		Assert.InRange(socket.transform.localScale.x, 2f, 3f);
		RunUntil(() => Application.loadedLevelName == "End", 0.5f);
		// The win saves level 2 and End shows sprite 1.
		Assert.Equal(2, PlayerPrefs.GetInt("hasLevelaa"));
		Assert.Equal(1, Sprite("End"));
	}

	[Fact]
	public void ABallIntoTheCircleLosesAndPlayAgainShowsTheLevel() {
		Engine.Load("Play");
		// A ball fired at 1.2 s ends the game: the camera zooms to 2, the level text goes, End
		// shows sprite 0 and level 1 is kept for Play again.
		Engine.Run(1.2f);
		Engine.Tap(Vector2.zero);
		RunUntil(() => Common.die, 1.5f);
		Assert.False(Common.playGame);
		Assert.Equal(2, GameObject.Find("Main Camera").GetComponent<tk2dCamera>().ZoomFactor);
		Engine.Run(0.05f);
		Assert.Null(GameObject.Find("Level(Clone)"));
		RunUntil(() => Application.loadedLevelName == "End", 0.6f);
		Assert.Equal(0, Sprite("End"));
		Assert.Equal(1, PlayerPrefs.GetInt("hasLevelaa"));
		Engine.Tap("Play");
		Engine.Run(0.1f);
		Assert.Equal("1", Text("Level(Clone)"));
	}

	[Fact]
	public void ABallIntoALandedBallLoses() {
		StartPlay();
		Engine.Tap(Vector2.zero);
		Engine.Run(0.5f);
		// The landed ball back below the circle, held there
		circle.Speed = 0;
		// Perfect staying 1 shows the second ball did not land.
		circle.transform.localEulerAngles = Vector3.zero;
		Engine.Tap(Vector2.zero);
		RunUntil(() => Common.die, 1.5f);
		Assert.Equal("Perfect 1", Text("Perfect"));
	}

	[Fact]
	public void MoreBallsNeededThanShotsLeftLoses() {
		StartPlay();
		Engine.Tap(Vector2.zero);
		// Zeroing countBall leaves no shots for the one landing still needed, which must end the
		// game even though the first ball lands.
		Common.countBall = 0;
		RunUntil(() => Common.die, 1.5f);
		Assert.Equal("Perfect 1", Text("Perfect"));
		RunUntil(() => Application.loadedLevelName == "End", 0.6f);
		Assert.Equal(0, Sprite("End"));
	}

	[Fact]
	public void ABallThatTouchedASocketDoesNotEndTheGameAtTheCircle() {
		StartPlay();
		GameObject ball = All("Bong(Clone)")[0];
		// chamQue set before GameOver must keep play running and die off.
		ball.GetComponent<ControlBong>().chamQue = true;
		circle.GameOver(ball);
		Engine.Run(1.5f);
		Assert.True(Common.playGame);
		Assert.False(Common.die);
	}

	[Fact]
	public void MapHolds40LevelsInTheirFields() {
		// Entries are indexed 0 to 39; index 40 gives null.
		Assert.Equal(40, MapScript.GetCount());
		ObjectMap first = MapScript.GetObjectMap(0), last = MapScript.GetObjectMap(39);
		Assert.Equal(new[] { 1, 30, 2, 4, 3 }, new[] { first.type, first.speed, first.win, first.que, first.bong });
		Assert.Equal(new[] { 5, 147, 6, 8, 7 }, new[] { last.type, last.speed, last.win, last.que, last.bong });
		Assert.Null(MapScript.GetObjectMap(40));
	}

	[Fact]
	public void LevelsPast40PlayTheLastMapEntry() {
		// Level 41 has no entry, so entry 39 is played: 7 balls, 8 sockets, win 6, while the text
		// still shows 41.
		PlayerPrefs.SetInt("hasLevelaa", 41);
		Engine.Load("Play");
		Engine.Run(0.1f);
		Assert.Equal(new[] { "Touch 7", "Perfect 6", "41" }, new[] { Text("Touch"), Text("Perfect"), Text("Level(Clone)") });
		Assert.Equal(8, All("Que(Clone)").Length);
		Assert.Equal(7, All("Bong(Clone)").Length);
	}
}
