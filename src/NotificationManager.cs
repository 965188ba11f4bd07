using UnityEngine;
using System.Collections;

public class NotificationManager : MonoBehaviour {

	MeshRenderer text;
	// Use this for initialization
	void Start () {
	
	}

	void OnEnable() {
		// Blink restarts on each enable, because Unity stops a coroutine when its object is
		// disabled.
		text = transform.gameObject.GetComponent<MeshRenderer> ();
		StartCoroutine (Blink());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public IEnumerator Blink() {
		while (true) {
			text.enabled = false;
			yield return new WaitForSeconds(0.5f);
			text.enabled = true;
			yield return new WaitForSeconds(0.5f);
		}
	}

}
