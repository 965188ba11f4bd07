/*
 * When the bike body falls into this trigger, it places the smoke object under the crash point,
 * shows it a quarter second later, and ends the run as GameOver. The state changes only while it
 * is Run.
 */
using UnityEngine;
using System.Collections;

public class FallDetector : MonoBehaviour {

	public GameObject smoke;
	float defaultSmokePositionY = -3.2f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other) {


		if (other.tag.Equals ("BodyMotor")) {
			// The x comes from the body; y and z are fixed, so the smoke sits at ground level in
			// front.
			smoke.transform.position=new Vector3(other.gameObject.transform.position.x , defaultSmokePositionY, -4f);
			StartCoroutine(StartSmoke());
			if(GameStateManager.gameState == GameState.Run && GameStateManager.gameState != GameState.Finish && GameStateManager.gameState != GameState.GameOver) {
			      GameStateManager.gameState = GameState.GameOver;
			}
		}
	}

	public IEnumerator StartSmoke() {
		yield return new WaitForSeconds(0.25f);
		smoke.SetActive (true);
	}
}
