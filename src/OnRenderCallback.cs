using UnityEngine;

public class OnRenderCallback : MonoBehaviour {

	public static bool rendered = false;

	/// <summary>
	/// Unity calls OnPostRender only on an object with a camera; Start clears the flag, so it means
	/// a frame was drawn since then.
	/// </summary>
	void OnPostRender () {
		rendered = true;
	}

	void Start () {
		rendered = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
