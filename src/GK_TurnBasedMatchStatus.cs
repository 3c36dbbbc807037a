/*
 * Four turn-based match statuses; Unknown is the default zero value.
 */
using UnityEngine;

public enum GK_TurnBasedMatchStatus {

		Unknown,
		Open,
		Ended,
		Matching

}
