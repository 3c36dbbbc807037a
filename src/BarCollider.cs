/*
 * Stores in static fields the tag of whatever this object last entered, hit or kept touching, and
 * the last object tagged stage; every instance writes the same fields, so the getters return the
 * latest event from any of them.
 */
using UnityEngine;

public class BarCollider : MonoBehaviour
{
	
	public static string _tag;
	public static GameObject gObj;
	
	void OnTriggerEnter2D(Collider2D other)
	{
		_tag = other.gameObject.tag;

        if (_tag == "stage")
        {
            gObj = other.gameObject;
        }
	}

    void OnCollisionEnter2D(Collision2D coll)
    {
        _tag = coll.gameObject.tag;
        if (_tag == "stage")
        {
            gObj =coll.gameObject;
        }
    }

    void OnCollisionStay2D(Collision2D collisionInfo)
    {
        _tag = collisionInfo.gameObject.tag;
        if (_tag == "stage")
        {
            gObj = collisionInfo.gameObject;
        }
    }

	
	public static string getTag()
	{
		return _tag;
	}

    public static GameObject getObject()
    {
        return gObj;
    }
}
