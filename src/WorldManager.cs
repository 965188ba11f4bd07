/*
 * Title screen. On enable it plays background music through the main camera's AudioSource. The
 * first mouse press starts the game half a second later by setting the state to Set, activating
 * inGame, and stopping the music before disabling itself.
 */
using UnityEngine;
using System.Collections;

public class WorldManager : MonoBehaviour {

	public GameObject inGame;
	public bool isAlreadyStart;
	public AudioClip bgAudio;

	AudioSource audioSource;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable () {
		// The flag is cleared on every enable, so the title screen accepts a new press each time
		// it is shown again.
		isAlreadyStart = false;
		audioSource = Camera.main.GetComponent<AudioSource> ();
		audioSource.clip = bgAudio;
		audioSource.Play ();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButton(0) && !isAlreadyStart) {
			StartCoroutine(StartGame());
			// The flag is set in the same frame, so holding the button starts the coroutine only
			// once.
			isAlreadyStart = true;
		}
	}

	public IEnumerator StartGame() {
		yield return new WaitForSeconds (0.5f);
		GameStateManager.Init ();
		inGame.SetActive (true);
		Disable ();
	}

	public void Disable () {
		audioSource.Stop ();
		transform.gameObject.SetActive (false);
	}
}
