using UnityEngine;

public class SmokeManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Left public, so other code or an animation event can hide the smoke when it is done.
	/// </summary>
	public void DisableObject() {
		transform.gameObject.SetActive (false);
	}
}
