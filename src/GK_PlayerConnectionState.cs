/*
 * Connection states with explicit values 0 to 2; Unknown is zero.
 */
using UnityEngine;

public  enum GK_PlayerConnectionState  {
	
	Unknown		=	0,
	Connected	=	1,
	Disconnected =	2
	
}
