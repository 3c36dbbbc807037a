/*
 * Six participant statuses in a turn-based match, with Unknown first at zero.
 */
using UnityEngine;

public enum GK_TurnBasedParticipantStatus {

	Unknown,
	Invited,
	Declined,
	Matching,
	Active,
	Done

}
