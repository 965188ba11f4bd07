// The start: does the engine's part and no more. It builds what the scene would hold, with the game's own scripts
// and their inspector values, then runs frames from the commands typed on standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Game {

	readonly TextWriter output;
	GameState shownState;

	public static void Main() {
		new Game(Console.Out).Run(Console.In);
	}

	public Game(TextWriter output) {
		this.output = output;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.NewScene();
		// A launch starts with the scripts' static fields fresh.
		GameStateManager.gameState = default;
		Button.buttonClicked = null;
		shownState = GameStateManager.gameState;

		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();

		GameObject inGame = new GameObject("InGame");
		inGame.SetActive(false);
		GameObject world = new GameObject("World");
		WorldManager worldManager = world.AddComponent<WorldManager>();
		worldManager.inGame = inGame;
		worldManager.bgAudio = new AudioClip { name = "background" };

		LevelManager levelManager = inGame.AddComponent<LevelManager>();
		levelManager.world = world;

		levelManager.playButton = Child(inGame, "PlayButton", 7, 4, 1.6f, 0.8f);
		PlayButton playButton = levelManager.playButton.AddComponent<PlayButton>();
		playButton.onNormalSprite = new Sprite { name = "normal" };
		playButton.onClickSprite = new Sprite { name = "pressed" };
		levelManager.playButton.AddComponent<SpriteRenderer>().sprite = playButton.onNormalSprite;
		levelManager.playButton.AddComponent<AudioSource>().clip = new AudioClip { name = "click" };

		levelManager.dotDrawer = Child(inGame, "DotDrawer", 0, 0);
		levelManager.dotDrawer.AddComponent<UnbreakableCollider>().DotPrefab = Prefab(Child(null, "dot", 0, 0, 0.2f, 0.2f));

		levelManager.resourceManager = Child(inGame, "ResourceManager", 0, 0);
		ResourceManager resourceManager = levelManager.resourceManager.AddComponent<ResourceManager>();
		resourceManager.resourcePrefab = Prefab(Child(null, "counter", 0, 0));
		resourceManager.resourcePrefab.localScale = new Vector3(0.5f, 0.5f, 1);
		resourceManager.numberResource = 5;

		levelManager.notification = Child(inGame, "Notification", 0, 0.5f);
		levelManager.notification.AddComponent<TextMesh>();
		levelManager.notification.AddComponent<MeshRenderer>();
		levelManager.notification.AddComponent<NotificationManager>();
		levelManager.notification.SetActive(false);

		levelManager.levelText = Child(inGame, "LevelText", 0, 4);
		levelManager.levelText.AddComponent<TextMesh>();

		levelManager.listLevel = new List<GameObject>();
		foreach (float finishX in new[] { 3f, 5f }) {
			GameObject level = Child(inGame, "Level " + (levelManager.listLevel.Count + 1), 0, 0);
			Child(level, "Terrain", 0, -1, 4, 1, true).AddComponent<Terrain>();
			Child(level, "Finish", finishX, 2.4f, 0.5f, 2, true).AddComponent<FinishManager>().notification = levelManager.notification;
			level.SetActive(false);
			levelManager.listLevel.Add(level);
		}

		GameObject fallDetector = Child(inGame, "FallDetector", 0, -4.2f, 20, 1.6f, true);
		GameObject smoke = Child(fallDetector, "Smoke", 0, -3.2f);
		smoke.AddComponent<SmokeManager>();
		smoke.SetActive(false);
		fallDetector.AddComponent<FallDetector>().smoke = smoke;

		GameObject motor = Child(null, "motor", 0, 0);
		motor.AddComponent<AudioSource>();
		Motor motorScript = motor.AddComponent<Motor>();
		motorScript.currentSpeedX = 0.05f;
		motorScript.acceleration = 0.01f;
		motorScript.maxSpeed = 0.2f;
		motorScript.normalAudio = new AudioClip { name = "idle" };
		motorScript.runAudio = new AudioClip { name = "run" };
		Child(motor, "body-motor", 0, 0.3f, 1, 0.5f).tag = "BodyMotor";
		Child(motor, "ban-belakang", -0.5f, 0, 0.4f, 0.4f);
		Child(motor, "ban-depan", 0.5f, 0, 0.4f, 0.4f);
		levelManager.prefab = Prefab(motor);

		Host.Load();
	}

	/// <summary>
	/// A new object under parent at world x, y; with a width and height, it has a box collider.
	/// </summary>
	static GameObject Child(GameObject parent, string name, float x, float y, float width = 0, float height = 0, bool isTrigger = false) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent?.transform;
		child.transform.position = new Vector3(x, y, 0);
		if (width > 0) {
			Collider2D box = child.AddComponent<Collider2D>();
			box.size = new Vector2(width, height);
			box.isTrigger = isTrigger;
		}
		return child;
	}

	static Transform Prefab(GameObject prefab) {
		prefab.RemoveFromScene();
		return prefab.transform;
	}

	/// <summary>
	/// Runs the commands one a line until the input ends or the game quits.
	/// </summary>
	public void Run(TextReader input) {
		for (string line; !Application.quitting && (line = input.ReadLine()) != null;) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch (words.Length == 0 ? "" : words[0]) {
			case "":
				break;
			case "mouse":
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				break;
			case "down":
			case "up":
				Input.SetMouseButton(words[0] == "down");
				Frame();
				break;
			case "key":
				Input.keyDown = Enum.Parse<KeyCode>(words[1], true);
				Frame();
				break;
			case "wait":
				for (int frames = (int)Math.Round(float.Parse(words[1]) / Host.frameTime); frames > 0 && !Application.quitting; frames--) {
					Frame();
				}
				break;
			case "bike":
				GameObject bike = GameObject.Find("motor(Clone)");
				if (bike == null) {
					output.WriteLine("no bike");
					break;
				}
				bike.transform.position = new Vector3(float.Parse(words[1]), float.Parse(words[2]), bike.transform.position.z);
				Frame();
				break;
			case "show":
				Show();
				break;
			default:
				output.WriteLine("unknown command: " + line);
				break;
			}
		}
	}

	void Frame() {
		Host.Step();
		if (GameStateManager.gameState != shownState) {
			shownState = GameStateManager.gameState;
			output.WriteLine("{0:0.00} s: state {1}", Host.time, shownState);
		}
		if (Application.quitting) {
			output.WriteLine("{0:0.00} s: quit", Host.time);
		}
	}

	/// <summary>
	/// What the screen would show: the state and every active object.
	/// </summary>
	void Show() {
		output.WriteLine("{0:0.00} s: show, state {1}", Host.time, GameStateManager.gameState);
		foreach (GameObject shown in Host.objects) {
			if (!shown.activeInHierarchy) {
				continue;
			}
			string line = "  " + shown.name + " " + shown.transform.position;
			TextMesh text = shown.GetComponent<TextMesh>();
			if (text != null) {
				line += " text \"" + text.text + "\"" + (shown.GetComponent<MeshRenderer>()?.enabled == false ? " (hidden)" : "");
			}
			SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
			if (sprite != null) {
				line += " sprite " + sprite.sprite?.name;
			}
			if (shown.GetComponent<Collider2D>()?.enabled == false) {
				line += " collider off";
			}
			AudioSource audio = shown.GetComponent<AudioSource>();
			if (audio != null) {
				line += " audio " + audio.clip?.name + (audio.isPlaying ? " playing" : " stopped") + (audio.lastOneShot != null ? ", played once " + audio.lastOneShot.name : "");
			}
			output.WriteLine(line);
		}
	}
}
