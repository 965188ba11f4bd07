/*
 * Base for objects driven by the shared game state. Each frame it calls the abstract handler that
 * matches GameStateManager.gameState, and it re-runs Init whenever the object is enabled. Escape
 * quits the application.
 */
using UnityEngine;

public abstract class GameObjectTemplate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		UpdateBasedState ();
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	void OnEnable() {
		Init ();
	}

	public virtual void Init() {

	}

	public virtual void UpdateBasedState() {
		// Idle has no case, so nothing is called in that state.
		switch (GameStateManager.gameState) {
		case GameState.Run:
		    Run ();
			break;
		case GameState.Set:
			Set ();
			break;
		case GameState.Pause:
			Pause ();
			break;
		case GameState.GameOver:
			GameOver();
			break;
		case GameState.Tutorial:
			Tutorial();
			break;
		case GameState.Finish:
			Finish();
			break;
		}
	}

	public abstract void Run();
	public abstract void Set();
	public abstract void Pause ();
	public abstract void GameOver();
	public abstract void Tutorial ();
	public abstract void Finish ();

	void OnDisable() {
	
	}

}
