/*
 * Names two send modes for match data, reliable and unreliable.
 */
using UnityEngine;

public enum GK_MatchSendDataMode  {
	RELIABLE,
	UNRELIABLE
}
