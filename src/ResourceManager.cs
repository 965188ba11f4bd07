/*
 * Holds the drawing budget as a row of spawned icons. Init destroys the old row and spawns
 * numberResource new ones. Each spent resource removes the last icon, so the count and the visible
 * row stay equal.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceManager : MonoBehaviour {

	public Transform resourcePrefab;
	public int numberResource;

	List<GameObject> listResource;
	/// <summary>
	/// UnbreakableCollider reads this to decide whether another dot may be drawn.
	/// </summary>
	public int currentResource;
    
	// Use this for initialization
	void Start () {
	
	}

	public void Init() {

		if (listResource == null) {
			listResource = new List<GameObject> ();
		} else {
			DestroyListResource();
			listResource = new List<GameObject> ();
		}

		currentResource = numberResource;

		Vector3 newPosition = new Vector3 (-6.55f, 2.9f, -1f);
		for (int i=0; i<currentResource; i++) {
			// The position steps before each spawn, so the first icon is already offset. With
			// localScale.x 0.25 the icons sit at x -6.05, -5.55 and so on.
			newPosition = new Vector3(newPosition.x + (resourcePrefab.gameObject.transform.localScale.x*2)
			 , newPosition.y, newPosition.z);
			GameObject newResource = ((Transform)Instantiate(resourcePrefab, 
			  newPosition, Quaternion.identity)).gameObject;
			listResource.Add(newResource);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void decreaseResource() {
		// This assumes currentResource > 0, which the caller checks; the last icon in the row is
		// removed first.
		currentResource--;
		GameObject resourceDestroyed = listResource [currentResource];
		listResource.RemoveAt (currentResource);
		Destroy (resourceDestroyed);
	}

	public void DestroyListResource() {
		// Only the spawned objects are destroyed; Init replaces the list afterwards.
		for(int i=0;i<listResource.Count;i++) {
			Destroy (listResource [i]);
		}
	}

}
