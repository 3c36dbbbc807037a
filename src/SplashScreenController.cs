/*
 * Fades a splash sprite in, then loads GameScene. Start makes the sprite transparent and hides it.
 * After 0.5 s it is shown with a 1 s fade-in, the "splash" preference is set to 1, and the scene
 * loads asynchronously.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SplashScreenController : MonoBehaviour {

	public GameObject splashSprite;
	SpriteRenderer _renderer;
	float waitTime = 1f;

	// Use this for initialization
	void Start () {
		_renderer = splashSprite.GetComponent<SpriteRenderer>();
		_renderer.material.DOFade(0.0f,0.1f);
		splashSprite.SetActive (false);
		StartCoroutine(delayStart());
	}

	IEnumerator loadLevel() {
		setSplashFlag();
		AsyncOperation  async = Application.LoadLevelAsync ("GameScene");
		yield return async;
		Application.LoadLevel("GameScene");
	}

	IEnumerator delayStart(){
		yield return new WaitForSeconds(0.5f);
		splashSprite.SetActive (true);
		_renderer.material.DOFade(1.0f, 1.0f);
		StartCoroutine (loadLevel ());
	}

	IEnumerator transit(){
		yield return new WaitForSeconds (waitTime);
		Application.LoadLevel ("GameScene");
	}

	void setSplashFlag(){
		PlayerPrefs.SetInt ("splash", 1);
	}
}
