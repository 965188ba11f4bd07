using UnityEngine;

public class FinishManager : MonoBehaviour {

	public GameObject notification ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other) {

		// The finish is matched by object name, so renaming these bike parts would stop levels
		// from ending.
		if (other.gameObject.name == "ban-belakang" || other.gameObject.name == "ban-depan" || other.gameObject.name == "body-motor" ) {
			GameStateManager.gameState = GameState.Finish;
		}
	}
}
