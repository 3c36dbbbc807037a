using UnityEngine;

public class TestScript : MonoBehaviour {

	public GameObject ballObject;
	public GameObject wallObject;
	
	SpriteRenderer ballRenderer;
	SpriteRenderer wallRenderer;
	
	// Use this for initialization
	void Start () {
		ballRenderer = ballObject.GetComponent<SpriteRenderer>();
		wallRenderer = wallObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Compares renderer bounding boxes, not colliders, and logs on every frame the two boxes
		// overlap.
		if(ballRenderer.bounds.Intersects(wallRenderer.bounds)){
			Debug.Log ("collision work!");
		}
	}
}
