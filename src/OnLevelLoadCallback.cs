/*
 * Fires the static AfterStart event one frame after Start begins, and skips it when nobody has
 * subscribed.
 */
using UnityEngine;
using System.Collections;

public class OnLevelLoadCallback : MonoBehaviour {

	public delegate void OnLoadScene();
	public static event OnLoadScene AfterStart;

	IEnumerator Start (){
		yield return null;
		if(AfterStart != null){
			AfterStart();
		}
	}
}
