/*
 * Motor controller. On enable it plays the idle clip. In Run it switches once to the run clip and
 * pushes the motor along x every frame. Falling below minimumHeight sets GameOver.
 */
using UnityEngine;

public class Motor : GameObjectTemplate {

	public float acceleration;
	public float currentSpeedX;
	public float currentSpeedY;

	public float maxSpeed;

	Vector3 currentPosition;

	Vector3 newPosition;

	/// <summary>
	/// The reference velocity that SmoothDamp reads and updates between frames.
	/// </summary>
	private Vector3 velocity = new Vector3(0.01f,0f,0f);

	private AudioSource audioSource;

	float minimumHeight = -3f;

	/// <summary>
	/// This is cleared by Init, so the run clip is set up once per enable and not on every frame.
	/// </summary>
	private bool isOnRunSoundAlreadySet;


	public AudioClip normalAudio;
	public AudioClip runAudio;

	public override void Init () {
		isOnRunSoundAlreadySet = false;
		audioSource = GetComponent<AudioSource> ();
		audioSource.clip = normalAudio;
		audioSource.Play ();
	}

	public override void Run () {

		if (!isOnRunSoundAlreadySet) {
			audioSource.Stop ();
			audioSource.clip = runAudio;
			audioSource.Play ();
			isOnRunSoundAlreadySet = true;
		}

		// currentSpeedX is added once per frame without deltaTime, so it is a distance per frame
		// and speed depends on frame rate.
		newPosition = new Vector3 (transform.position.x+currentSpeedX, transform.position.y , transform.position.z);
		transform.position = Vector3.SmoothDamp (transform.position, newPosition, ref velocity, 0.0f);

		// This is a second loss check next to the trigger-based ones; it catches a fall below y =
		// -3.
		if (transform.position.y < minimumHeight) {
			GameStateManager.gameState = GameState.GameOver;
		}
	}

	public override void Set () {

	}

	public override void Pause () {

	}

	public override void GameOver () {

	}

	public override void Tutorial () {

	}

	public override void Finish () {

	}

	public void IncreaseSpeed() {
		// The check comes before the add, so speed can exceed maxSpeed by up to one step: max 1,
		// acceleration 0.3, speed 0.9 gives 1.2.
		if (currentSpeedX <= maxSpeed) {
			currentSpeedX += acceleration;
		}
	}
}
