/*
 * Lets the player draw dots by holding the mouse during Set. Each new dot costs one resource from
 * ResourceManager and stays in listDot until Init or DestroyListDot clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnbreakableCollider : MonoBehaviour {

	public Transform DotPrefab;
	private Vector3 lastDotPosition;
	/// <summary>
	/// The pointer must be below this world y to draw, which keeps the top strip with the motor's
	/// spawn point and the resource row free.
	/// </summary>
	float forbidAreaY = 2.4f;
	private ResourceManager rm;
	List<GameObject> listDot;

	// Use this for initialization
	void Start () {
		// The lookup is by the object name "ResourceManager", so renaming that object breaks
		// drawing.
		rm = GameObject.Find ("ResourceManager").GetComponent<ResourceManager> ();
	}

	public void Init() {
		if (listDot == null) {
			listDot = new List<GameObject>();
		}
		else {
			DestroyListDot ();
			listDot = new List<GameObject>();
		}
	}
		
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButton(0) && GameStateManager.gameState == GameState.Set) 
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (ray.origin.y < forbidAreaY) 
			{
				// This gives a world point under the cursor; its z is replaced with -1 in
				// MakeADot.
				Vector3 newDotPosition = ray.origin - ray.direction;
				// Holding the pointer still repeats the same position, so no resource is spent;
				// drawing stops once the budget reaches zero.
				if(newDotPosition != lastDotPosition && rm.currentResource > 0)
				{
					rm.decreaseResource();
					MakeADot(newDotPosition);
				}
			}
		}

	}

	private void MakeADot(Vector3 newDotPosition) {
		GameObject newDot = ((Transform)Instantiate(DotPrefab, new Vector3(newDotPosition.x, newDotPosition.y,-1), Quaternion.identity)).gameObject;
		listDot.Add (newDot);
		lastDotPosition = newDotPosition;
	}

	public void DestroyListDot () {
		for(int i=0;i<listDot.Count;i++) {
			Destroy(listDot[i]);
		}
	}
}
