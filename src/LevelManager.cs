/*
 * Builds and tears down levels. CreateLevel activates the current level object, spawns a fresh
 * motor, refills resources, clears dots and sets the state to Set. On GameOver it shows a notice
 * for two seconds and rebuilds the same level. On Finish it moves on to the next level, or after
 * the last one clears everything and hands back to the world object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelManager : GameObjectTemplate {

	public List<GameObject> listLevel;
	public GameObject playButton;
	public GameObject dotDrawer;
	public Transform prefab;
	public GameObject resourceManager;
	public GameObject notification;

	private GameObject motor;
	public int currentLevel;
	public GameObject world;
	public GameObject levelText;

	/// <summary>
	/// The Finish state is seen on every frame until the coroutine runs, so this flag stops a
	/// second coroutine from starting.
	/// </summary>
	private bool isFinishAlreadyCall;

	public override void Init() {
		isFinishAlreadyCall = false;
		CreateLevel ();
	}
	public override void Run () {
		
	}
	public override void Set () {
	}
	public override void Pause () {
		
	}

	/// <summary>
	/// The state is moved off GameOver right away, so this handler starts the coroutine only once;
	/// Idle keeps dots and play out until the level is built again.
	/// </summary>
	public override void GameOver () {
		GameStateManager.gameState = GameState.Idle;
		StartCoroutine(ShowGameOverNotification());
	}

	public override void Tutorial () {

	}

	public override void Finish () {
		if (!isFinishAlreadyCall) {
			StartCoroutine(ShowFinishNotification());
			isFinishAlreadyCall = true;
		}
	}

	public void CreateLevel() {
	    // The shown number is one-based; currentLevel 0 displays "Level - 1".
	    levelText.GetComponent<TextMesh>().text = "Level - "+(currentLevel+1);
		resourceManager.GetComponent<ResourceManager>().Init();
		listLevel[currentLevel].SetActive (true);
		// The motor becomes a child of this object, so deactivating the manager also hides it.
		motor = ((Transform)Instantiate(prefab, new Vector3(-5.82f, 2.4f, -1), Quaternion.identity)).gameObject;
		motor.transform.parent = gameObject.transform;
		dotDrawer.GetComponent<UnbreakableCollider> ().Init ();

        GameStateManager.gameState = GameState.Set;
	}

	public IEnumerator ShowGameOverNotification() {
		notification.SetActive (true);
		notification.GetComponent<TextMesh> ().text = "GameOver";
		yield return new WaitForSeconds(2f);
		notification.SetActive (false);
		Destroy(motor);
		listLevel[currentLevel].SetActive (false);
		// Init resets the flag and calls CreateLevel with the same currentLevel, so the failed
		// level restarts.
		Init();
	}

	public IEnumerator ShowFinishNotification() {
		// Switching to Idle straight away stops further Finish calls and blocks dot drawing.
		GameStateManager.gameState = GameState.Idle;
		notification.SetActive (true);
		notification.GetComponent<TextMesh> ().text = "Finish";
		yield return new WaitForSeconds(2f);
		Destroy(motor);
		listLevel[currentLevel].SetActive (false);

		// With three levels, currentLevel 2 fails 2 < 2, so finishing the last level takes the
		// else branch.
		if (currentLevel < listLevel.Count-1) {
		  GameStateManager.gameState = GameState.Set;
		  currentLevel++;
		  CreateLevel ();
		}
		else {
            dotDrawer.GetComponent<UnbreakableCollider> ().DestroyListDot ();
			resourceManager.GetComponent<ResourceManager>().DestroyListResource();
			world.SetActive (true);
			GameStateManager.gameState = GameState.Set;
			// The index is reset so that the next time the manager is enabled, Init builds level
			// one.
			currentLevel = 0;
			gameObject.SetActive(false);
		}
		notification.SetActive (false);
		isFinishAlreadyCall = false;
	}
}
