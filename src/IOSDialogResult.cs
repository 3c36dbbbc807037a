/*
 * Five possible dialog results, YES through DECLINED, numbered 0 to 4.
 */
using UnityEngine;

public enum IOSDialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED
}
