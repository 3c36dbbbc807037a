/*
 * Two named collection scopes, FRIENDS and GLOBAL, valued 0 and 1.
 */
using UnityEngine;

public enum GK_CollectionType{

		FRIENDS,
		GLOBAL

}
