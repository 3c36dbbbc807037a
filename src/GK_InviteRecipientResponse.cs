/*
 * Lists six possible outcomes for an invite sent to a recipient.
 */
using UnityEngine;


public enum GK_InviteRecipientResponse{
	
	Accepted,
	Declined,
	Failed,
	Incompatible,
	UnableToConnect,
	NoAnswer

}
