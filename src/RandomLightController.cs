/*
 * Spawns light objects at random points in a narrow strip at barObject's x, inside the spawn
 * collider of the cave section that currently overlaps the bar. A coroutine raises isAdd every
 * delayObject seconds while the ball is unpaused and the background is moving. Each Update then
 * draws a candidate point and, if it falls inside that collider, instantiates one light picked
 * from a score-dependent subset of lightObjects. Update also destroys spawned lights once their x
 * drops below removePosX.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RandomLightController : MonoBehaviour {

	private List<GameObject> lightsToRemove;
	private List<GameObject> lightsToAdd;
	public List<GameObject> lightObjects;
	public float removePosX = -10.0f;

	//以下　矩形との範囲チェック
	public float randPosMinX;
	public float randPosMaxX;
	
	public float randPosMinY;
	public float randPosMaxY;
	
	private float delayObject = 4;
	private bool flg = true;
	
	private Vector2 vec;

	public GameObject firstBackground;

	GameObject curBackground;
	GameObject collisionMap;
	
	public GameObject barObject;
	
	PolygonCollider2D coll;
	
	public static float minX;
	public static float maxX;
	
	public static float minY = -4f;
	public static float maxY = 4f;

	List<GameObject> _addedMaps;
	GameObject currentMap;

	bool isAdd;

	GameObject objectRand;

	bool isTapped;

	void Start () {
		lightsToRemove = new List<GameObject>();
		lightsToAdd = new List<GameObject>();
		_addedMaps = new List<GameObject>();
		// The strip is fixed at Start: x runs from the bar to 0.5 units right of it, and y from -4
		// to 4 through the static bounds.
		minX = barObject.transform.position.x;
		maxX = minX + 0.5f;
		StartCoroutine(delayAddLights());
	}

	void Update () {
		generateObjects();
		removeObj();
	}

	IEnumerator delayAddLights(){
		while(true){
			// isAdd is lowered only after a spawn, so a point outside the collider leaves it set
			// for the next frame's try.
			yield return new WaitForSeconds(delayObject);
			if(!BallController.getPauseStat() && BallController.isBgMoving()){
				isAdd = true;
			}
		}
	}

	void generateObjects(){
		if(MapController.getAddedMaps() != null){
			_addedMaps = MapController.getAddedMaps();
		}
		if(_addedMaps != null){
			// The last section whose spawn_collider child overlaps the bar's renderer bounds wins;
			// when none overlaps, the previous currentMap is kept.
			foreach(GameObject value in _addedMaps){
				GameObject child = findChildObject(value, "spawn_collider");
				if(child.GetComponent<Renderer>().bounds.Intersects(barObject.GetComponent<Renderer>().bounds)){
					currentMap = child;
				}
			}
		}
		if(currentMap != null){
			PolygonCollider2D coll = currentMap.GetComponent<PolygonCollider2D>();
			float randX = UnityEngine.Random.Range(minX, maxX);
			float randY = UnityEngine.Random.Range(minY, maxY);
			vec = new Vector2(randX, randY);
			if(spriteBoundWithCollider(coll, vec)){
				int score = CollisionController.getCurrentScore();
				// Bands map scores to lightObjects indices: 0–5 [0], 6–10 [0,5], 11–15 [5], 16–20
				// [2], 21–25 [2,4], 26–30 [4], 31–40 [3], 41–50 [1,3]. From score 6 on, index 5 is
				// read, so at least six entries are needed.
				if(score == 0 || (score > 0 && score <= 5)){
					lightsToAdd.Clear();
					if(!lightsToAdd.Contains(lightObjects[0])){
						lightsToAdd.Add(lightObjects[0]);
					}
				}
				if(score > 5 && score <= 10){
					lightsToAdd.Clear();
					if(!lightsToAdd.Contains(lightObjects[0]) && !lightsToAdd.Contains(lightObjects[5])){
						lightsToAdd.Add(lightObjects[0]);
						lightsToAdd.Add(lightObjects[5]);
					}
				}
				if(score > 10 && score <= 15){
					lightsToAdd.Clear();
					if(!lightsToAdd.Contains(lightObjects[5])){
						lightsToAdd.Add(lightObjects[5]);
					}
				}
				if(score > 15 && score <= 20){
					lightsToAdd.Clear();
					if(!lightsToAdd.Contains(lightObjects[2])){
						lightsToAdd.Add(lightObjects[2]);
					}
				}
				if(score > 20 && score <= 25){
					lightsToAdd.Clear();
					if(!lightsToAdd.Contains(lightObjects[2]) && !lightsToAdd.Contains(lightObjects[4])){
						lightsToAdd.Add(lightObjects[2]);
						lightsToAdd.Add(lightObjects[4]);
					}
				}
				if(score > 25 && score <= 30){
					lightsToAdd.Clear();
					if(!lightsToAdd.Contains(lightObjects[4])){
						lightsToAdd.Add(lightObjects[4]);
					}
				}
				if(score > 30 && score <= 40){
					lightsToAdd.Clear();
					if(!lightsToAdd.Contains(lightObjects[3])){
						lightsToAdd.Add(lightObjects[3]);
					}
				}
				if(score > 40){
					lightsToAdd.Clear();
					if(!lightsToAdd.Contains(lightObjects[1]) && !lightsToAdd.Contains(lightObjects[3])){
						lightsToAdd.Add(lightObjects[1]);
						lightsToAdd.Add(lightObjects[3]);
					}
				}
				// Above 50, the >40 band runs first and is then replaced by every entry of
				// lightObjects.
				if(score > 50){
					lightsToAdd.Clear();
					foreach(GameObject value in lightObjects){
						lightsToAdd.Add(value);
					}
				}
				
				// Integer Range excludes the max, so each candidate is equally likely: at score 23
				// the list holds entries 2 and 4, and rand is 0 or 1.
				int rand = UnityEngine.Random.Range(0, lightsToAdd.Count);
				GameObject objectRand = lightsToAdd[rand];
				Vector3 pos = new Vector3(vec.x, vec.y, 0);
				if(isAdd){
					addObject(objectRand, pos);
					isAdd = false;
				}
			}
		}
	}

	void addObject(GameObject light, Vector3 pos){
		var clone = Instantiate(light, pos, Quaternion.identity) as GameObject;
		lightsToRemove.Add(clone);
		flg = true;
	}

	void removeObj(){
		if(lightsToRemove != null){
			foreach(GameObject value in lightsToRemove){
				// Destroyed lights stay in lightsToRemove, but Unity reports destroyed objects as
				// equal to null, so later passes skip them.
				if(value != null){
					float X = value.transform.position.x;
					if(X < removePosX){
						Destroy(value);
					}
				}
			}
		}
	}
	
	IEnumerator createLight(){
		while(true){
			yield return new WaitForSeconds(2);
			if(flg && !BallController.getPauseStat()){
				while(!spriteBound(vec)){
					float randX = UnityEngine.Random.Range(minX, maxX);
					float randY = UnityEngine.Random.Range(minY, maxY);
					vec = new Vector2(randX, randY);
					if(spriteBound(vec)){
						flg = false;
						int rand = UnityEngine.Random.Range(0, 2);
						GameObject objectRand = lightObjects[rand];
						Vector3 pos = new Vector3(vec.x, vec.y, 0);
						addObject(objectRand, pos);
					}
				}
			}
		}
	}
	
	bool spriteBound(Vector2 p){
		bool result = false;
		if(coll != null){
			result = coll.OverlapPoint(p);
		}
		return result;
	}
	
	bool spriteBoundWithCollider(PolygonCollider2D col, Vector2 p){
		bool result = false;
		if(col != null){
			result = col.OverlapPoint(p);
		}
		return result;
	}
	
	IEnumerator addLights(){
		while(true){
			yield return new WaitForSeconds(delayObject);
			if(!BallController.getPauseStat()){
				int x = 0;
				while(x < 1){
					int rand = UnityEngine.Random.Range(0, 2);
					GameObject objectRand = lightObjects[rand];
					float randX = UnityEngine.Random.Range(randPosMinX, randPosMaxX);
					float randY = UnityEngine.Random.Range(randPosMinY, randPosMaxY);
					Vector3 pos = new Vector3(randX, randY, 0);
					addObject(objectRand, pos);
					yield return new WaitForSeconds(delayObject);
					x++;
				}
			}
		}
	}

	IEnumerator addLights(Vector3 vec){
		while(true){
			yield return new WaitForSeconds(delayObject);
			int rand = UnityEngine.Random.Range(0, 2);
			GameObject objectRand = lightObjects[rand];
			addObject(objectRand, vec);
		}
	}

	/// <summary>
	/// Looks only at direct children and matches on tag; the last match wins, and null is returned
	/// when nothing matches.
	/// </summary>
	public GameObject findChildObject(GameObject parent, string tag){
		Transform ts = parent.transform;
		GameObject target = null;
		foreach(Transform t in ts){
			if(t.tag == tag){
				target = t.gameObject;
			}
		}
		return target;
	}
}
