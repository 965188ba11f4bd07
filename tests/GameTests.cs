using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The game's state and the stand-in's scene are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays typed commands through the start's own scene and command loop, then reads the scene.
/// </summary>
public class GameTests {

	const string Start = "down\nup\nwait 0.5\n";
	const string PressPlay = "mouse 1500 900\ndown\nup\nwait 0.1\n";

	readonly Game game = new Game(new StringWriter());

	void Play(string commands) {
		game.Run(new StringReader(commands));
	}

	static List<GameObject> Shown(string name) {
		return Host.objects.FindAll(o => o.activeInHierarchy && o.name == name);
	}

	static GameObject Bike {
		get { return GameObject.Find("motor(Clone)"); }
	}

	static string Notice {
		get { return GameObject.Find("Notification")?.GetComponent<TextMesh>().text; }
	}

	static void AssertLevelStarted(string text) {
		Assert.Equal(GameState.Set, GameStateManager.gameState);
		Assert.Equal(text, GameObject.Find("LevelText").GetComponent<TextMesh>().text);
		List<GameObject> counters = Shown("counter(Clone)");
		Assert.Equal(5, counters.Count);
		for (int i = 0; i < 5; i++) {
			Assert.Equal(new Vector3(-5.55f + i, 2.9f, -1), counters[i].transform.position);
		}
		Assert.Empty(Shown("dot(Clone)"));
		Assert.Equal(new Vector3(-5.82f, 2.4f, -1), Bike.transform.position);
		Assert.Equal("idle", Bike.GetComponent<AudioSource>().clip.name);
		Assert.True(Bike.GetComponent<AudioSource>().isPlaying);
		Assert.Null(Notice);
	}

	[Fact]
	public void TitlePressStartsLevelOneHalfASecondLater() {
		AudioSource music = Camera.main.GetComponent<AudioSource>();
		Assert.Equal("background", music.clip.name);
		Assert.True(music.isPlaying);
		Play("down\nup\nwait 0.45");
		Assert.Null(GameObject.Find("InGame"));
		Play("wait 0.05");
		Assert.Null(GameObject.Find("World"));
		Assert.False(music.isPlaying);
		AssertLevelStarted("Level - 1");
	}

	[Fact]
	public void HeldButtonDrawsADotAtEachNewPointerPositionForACounter() {
		Play(Start + "mouse 300 650\ndown\nmouse 400 650\nwait 0.02\nup");
		Assert.Equal(new[] { new Vector3(-5, 1.5f, -1), new Vector3(-4, 1.5f, -1) }, Shown("dot(Clone)").ConvertAll(d => d.transform.position));
		Assert.Equal(3, Shown("counter(Clone)").Count);
	}

	[Fact]
	public void NoDotAboveTheLineNorWhileStillNorOnceCountersAreSpent() {
		Play(Start + "mouse 300 750\ndown\nwait 0.1\nup");
		Assert.Empty(Shown("dot(Clone)"));
		Play("mouse 300 650\ndown\nwait 0.1\nup");
		Assert.Single(Shown("dot(Clone)"));
		Play("down\nmouse 400 650\nwait 0.02\nmouse 500 650\nwait 0.02\nmouse 600 650\nwait 0.02\nmouse 700 650\nwait 0.02\nmouse 800 650\nwait 0.02\nup");
		Assert.Equal(5, Shown("dot(Clone)").Count);
		Assert.Empty(Shown("counter(Clone)"));
	}

	[Fact]
	public void PlayButtonClicksAndTurnsSetIntoRun() {
		Play(Start + "mouse 1500 900\ndown");
		SpriteRenderer sprite = GameObject.Find("PlayButton").GetComponent<SpriteRenderer>();
		Assert.Equal("pressed", sprite.sprite.name);
		Play("up");
		Assert.Equal("normal", sprite.sprite.name);
		Assert.Equal("click", sprite.GetComponent<AudioSource>().lastOneShot.name);
		Assert.Equal(GameState.Set, GameStateManager.gameState);
		Play("wait 0.1");
		Assert.Equal(GameState.Run, GameStateManager.gameState);
	}

	[Fact]
	public void PlayButtonReleasedElsewhereOrOutsideSetChangesNothing() {
		Play(Start + "mouse 1500 900\ndown\nmouse 800 900\nup\nwait 0.2");
		PlayButton button = GameObject.Find("PlayButton").GetComponent<PlayButton>();
		Assert.Equal("normal", button.sprite.sprite.name);
		Assert.Null(button.audio.lastOneShot);
		Assert.Equal(GameState.Set, GameStateManager.gameState);
		Play(PressPlay + "wait 3\n" + PressPlay);
		Assert.Equal(GameState.Idle, GameStateManager.gameState);
	}

	[Fact]
	public void InRunTheBikePlaysItsRunClipAndMovesRight() {
		Play(Start + PressPlay + "wait 1");
		Assert.Equal(-5.82f + 60 * 0.05f, Bike.transform.position.x, 3);
		Assert.Equal(2.4f, Bike.transform.position.y);
		Assert.Equal("run", Bike.GetComponent<AudioSource>().clip.name);
		Assert.True(Bike.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void FinishShowsABlinkingNoticeThenTheNextLevel() {
		Play(Start + "mouse 300 650\ndown\nup\n" + PressPlay + "wait 3");
		Assert.Equal("Finish", Notice);
		MeshRenderer text = GameObject.Find("Notification").GetComponent<MeshRenderer>();
		bool shows = text.enabled;
		Play("wait 0.5");
		Assert.NotEqual(shows, text.enabled);
		Play("wait 1.5");
		AssertLevelStarted("Level - 2");
	}

	[Fact]
	public void LastFinishShowsTheTitleAndTheNextPressStartsLevelOne() {
		Play(Start + PressPlay + "wait 3\nwait 2\n" + "mouse 300 650\ndown\nup\n" + PressPlay + "wait 4\nwait 2");
		Assert.NotNull(GameObject.Find("World"));
		Assert.Null(GameObject.Find("InGame"));
		Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);
		Assert.Empty(Host.objects.FindAll(o => o.name == "dot(Clone)" || o.name == "counter(Clone)"));
		Play(Start);
		AssertLevelStarted("Level - 1");
	}

	[Fact]
	public void CrashIntoTheTerrainInRunRestartsTheLevel() {
		Play(Start + "mouse 300 650\ndown\nup\n" + PressPlay + "bike 0 -0.7\nwait 0.1\nmouse 400 650\ndown\nup\n" + PressPlay);
		Assert.Equal("GameOver", Notice);
		Assert.Equal(GameState.Idle, GameStateManager.gameState);
		Assert.Single(Shown("dot(Clone)"));
		Play("wait 1.9");
		AssertLevelStarted("Level - 1");
	}

	[Fact]
	public void FallShowsTheSmokeUnderTheBikeAndRestartsTheLevel() {
		Play(Start + PressPlay + "bike 0 -3.5\nwait 0.2");
		Assert.Null(GameObject.Find("Smoke"));
		Play("wait 0.05");
		Assert.Equal(new Vector3(0.05f, -3.2f, -4), GameObject.Find("Smoke").transform.position);
		Assert.Equal("GameOver", Notice);
		Play("wait 2");
		AssertLevelStarted("Level - 1");
	}

	[Fact]
	public void ADotInTheFinishOrTheBikeInSetEndsNothingButBelowTheLineInRunEnds() {
		Play(Start + "mouse 1100 700\ndown\nup\nbike 0 -0.7\nbike 0 -3.5\nwait 0.5");
		Assert.NotNull(GameObject.Find("Smoke"));
		Assert.Equal(GameState.Set, GameStateManager.gameState);
		Assert.Null(Notice);
		Play("bike -5.82 2.4\n" + PressPlay + "bike 0 -3.1");
		Assert.Equal(GameState.GameOver, GameStateManager.gameState);
	}

	[Fact]
	public void EscapeInTheGameQuits() {
		Play(Start + "key escape\nmouse 1500 900\ndown");
		Assert.True(Application.quitting);
		Assert.Equal("normal", GameObject.Find("PlayButton").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void IncreaseSpeedAddsUntilPastMaxSpeedAndDisableObjectHidesTheSmoke() {
		Play(Start + PressPlay + "bike 0 -3.5\nwait 0.25");
		Motor motor = Bike.GetComponent<Motor>();
		motor.IncreaseSpeed();
		Assert.Equal(0.06f, motor.currentSpeedX, 3);
		for (int i = 0; i < 20; i++) {
			motor.IncreaseSpeed();
		}
		Assert.InRange(motor.currentSpeedX, motor.maxSpeed, motor.maxSpeed + motor.acceleration);
		GameObject.Find("Smoke").GetComponent<SmokeManager>().DisableObject();
		Assert.Null(GameObject.Find("Smoke"));
	}
}
