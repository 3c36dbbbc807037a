/*
 * Builds an endless cave from section prefabs laid end to end along x. initMapList sorts mapList
 * into easy, normal and hard pools by name, then initMaps places mapList's first section at x =
 * 25.3 with a random easy section after it. On each FixedUpdate, once the oldest placed section
 * reaches x of -43 or less, it is destroyed and a new section is appended after the newest, drawn
 * from a pool chosen by the current score. The clones live in the static addedMaps list, which
 * RandomLightController reads.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapController : MonoBehaviour {

	private Vector3 defaultPosition;
	private Vector3 nextStartPosition;
	private GameObject curMap;
	private GameObject nextMap;
	private float startXPoint = 93.56f;
	private float endOfMapPosition = -43;

	private float curMapPositionX;
	private Vector3 newMapPosition;
	private Vector3 newPosition;

	private bool rm_flg = true;

	public Sprite caveSprite;
	public List<GameObject> mapList;
	public List<GameObject> easyMaps;
	public List<GameObject> normalMaps;
	public List<GameObject> hardMaps;
	public static List<GameObject> addedMaps;
	public static GameObject mapToGetCollider;
	public static GameObject mapToDelete;

	float bgStartingXPos = 42;
	float bgEndingXPos = -26.1f;

	private int mapRand;
	private bool isHardMapsMixed;

	void Start () {
		initMapList();
		initMaps();
	}

	void initMaps(){
		nextStartPosition = new Vector3(startXPoint, 0, 0);
		defaultPosition = new Vector3(25.3f, 0, 0);
		int rand = UnityEngine.Random.Range(0, mapList.Count);
		// The lower bound is 1 and the upper bound is exclusive, so the first easy section in the
		// pool is never picked here.
		int rand_easy = UnityEngine.Random.Range(1, easyMaps.Count);
		curMap = mapList[0];		
		nextMap = easyMaps[rand_easy];
		addMap(curMap, defaultPosition);
		
		if(addedMaps != null){
			if(addedMaps.Count > 0){
				// Offset one sprite width past the last section, minus a small overlap: with width
				// w, the second section lands at 25.3 + w - 0.003.
				float spriteWidth = caveSprite.bounds.size.x;
				Vector3 lastPosition = addedMaps[addedMaps.Count - 1].transform.position;
				newPosition = new Vector3(lastPosition.x + (spriteWidth - 0.003f), 0, 0);
			}
		}
		
		addMap(nextMap, newPosition);
	}
	
	void FixedUpdate () {
		if(addedMaps != null){
			mapToDelete = addedMaps[0];
			curMapPositionX = mapToDelete.transform.position.x;
			int score = CollisionController.getCurrentScore();
			if(addedMaps != null){
				if(addedMaps.Count > 0){
					float spriteWidth = caveSprite.bounds.size.x;
					Vector3 lastPosition = addedMaps[addedMaps.Count - 1].transform.position;
					newPosition = new Vector3(lastPosition.x + (spriteWidth - 0.061f), 0, 0);
				}
			}
			// rm_flg is lowered for the removal and raised again by addMap, so a step removes at
			// most one section and appends one in its place.
			if(rm_flg && curMapPositionX <= endOfMapPosition){
				Destroy(mapToDelete);
				addedMaps.RemoveAt(0);
				rm_flg = false;
				// Pools by score: up to 15 easy, 16 to 30 normal, 31 to 40 hard, 41 to 50 hard
				// plus the mixed-in normal stages, above 50 any section.
				if(score <= 15){
					mapRand = UnityEngine.Random.Range(0, easyMaps.Count);
					addMap(easyMaps[mapRand], newPosition);
					Debug.Log("score is less");
				} else if(score > 15 && score <= 30){
					mapRand = UnityEngine.Random.Range(0, normalMaps.Count);
					addMap(normalMaps[mapRand], newPosition);
				} else if(score > 30 && score <= 40){
					mapRand = UnityEngine.Random.Range(0, hardMaps.Count);
					addMap(hardMaps[mapRand], newPosition);
				} else if(score > 40 && score <= 50){
					// The three named normal sections join hardMaps once per scene, at the first
					// recycle with a score above 40, and stay there.
					if(!isHardMapsMixed){
						mixStages();
						isHardMapsMixed = true;
					}
					mapRand = UnityEngine.Random.Range(0, hardMaps.Count);
					addMap(hardMaps[mapRand], newPosition);
				} else if(score > 50){
					mapRand = UnityEngine.Random.Range(0, mapList.Count);
					addMap(mapList[mapRand], newPosition);
				}
			}
		}
	}

	void mixStages(){
		foreach(GameObject map in mapList){
			string stage = map.name;
			if(stage.Contains("stage_normal_3") || stage.Contains("stage_normal_4") || stage.Contains("stage_normal_6")){
				hardMaps.Add(map);
			}
		}
	}

	void initMapList(){
		isHardMapsMixed = false;
		easyMaps = new List<GameObject>();
		normalMaps = new List<GameObject>();
		hardMaps = new List<GameObject>();
		addedMaps = new List<GameObject>();
		foreach(GameObject map in mapList){
			string stage = map.name;
			// Matching is by substring, so a name containing several of these words enters each
			// matching pool. The static addedMaps is replaced here, which drops entries from an
			// earlier scene.
			if(stage.Contains("easy")){
				easyMaps.Add(map);
			}
			if(stage.Contains("normal")){
				normalMaps.Add(map);
			}
			if(stage.Contains("hard")){
				hardMaps.Add(map);
			}
		}
	}

	void addMap(GameObject map, Vector3 pos){
		var clone = Instantiate(map, pos, Quaternion.identity) as GameObject;
		addedMaps.Add(clone);
		rm_flg = true;
	}

	public static GameObject getCurrentBackground(){
		return mapToGetCollider;
	}

	public static List<GameObject> getAddedMaps(){
		return addedMaps;
	}
}
