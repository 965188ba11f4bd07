using UnityEngine;

public class Terrain : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other) {

		 // The bike only ends the attempt by touching terrain during Run.
		 if (GameStateManager.gameState == GameState.Run && other.tag.Equals("BodyMotor") && GameStateManager.gameState != GameState.Finish){
		  GameStateManager.gameState = GameState.GameOver;
		}
	}

	void OnTriggerStay2D(Collider2D other) {
		
	}
}
