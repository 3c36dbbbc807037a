/*
 * Distinguishes turn-based from real-time matches, with implicit values 0 and 1.
 */
using UnityEngine;

public enum GK_MatchType  {
	TurnBased,
	RealTime
}
