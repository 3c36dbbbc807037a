/*
 * Every two seconds, while no spawn is pending, draws random points in the minX–maxX, minY–maxY
 * rectangle until one lies inside posObj's polygon collider, then instantiates obj at that point.
 */
using UnityEngine;
using System.Collections;

public class LightPositionManager : MonoBehaviour {

	public float maxX;
	public float minX;
	
	public float maxY;
	public float minY;
	
	private bool flg = true;
	
	public GameObject obj;
	public GameObject posObj;
	
	private Vector2 curPosition;
	private Vector2 corPosition;
	
	private bool contact;
	
	private PolygonCollider2D coll;
	
	private Vector2[] vectors;
	
	private Vector2 vec;
	
	void Start () {
		coll = posObj.GetComponent<PolygonCollider2D>();
		StartCoroutine(createLight());
	}
	
	IEnumerator createLight(){
		while(true){
			yield return new WaitForSeconds(2);
			// flg is cleared on a hit and set again by addObject right after instantiating, so
			// each tick spawns at most one object.
			if(flg){
				while(!spriteBound(vec)){
					float randX = UnityEngine.Random.Range(minX, maxX);
					float randY = UnityEngine.Random.Range(minY, maxY);
					vec = new Vector2(randX, randY);
					if(spriteBound(vec)){
						flg = false;
						Vector3 pos = new Vector3(vec.x, vec.y, 0);
						addObject(obj, pos);
					}
				}
			}
		}
	}
	
	bool spriteBound(Vector2 p){
		// Reports false when posObj had no PolygonCollider2D.
		bool result = false;
		if(coll != null){
			result = coll.OverlapPoint(p);
		}
		return result;
	}
	
	bool V2Equal(Vector2 vec1, Vector2 vec2) {
        // Vector2 within 0.00001 units to be considered equal
        bool b = Vector2.SqrMagnitude(vec1 - vec2) < 1E-05;
		Debug.Log("V2Equal : " + b);
        return b;
    }
	
	void OnCollisionEnter2D(Collision2D coll) {
	}
	
	void addObject(GameObject light, Vector3 pos){
		Instantiate(light, pos, Quaternion.identity);
		flg = true;
	}
}
