using UnityEngine;

public class ScreenTouchDetector : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Only a single-finger touch loads the game, and a mouse click covers standalone play.
		if(Input.touchCount == 1){
			Application.LoadLevel("GameScene");
		}
		//Stand alone mode
		if(Input.GetMouseButtonDown(0)){
			Application.LoadLevel("GameScene");
		}
	}
}
