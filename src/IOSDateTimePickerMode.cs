/*
 * Numbering starts at 1, so Date is 2 and CountdownTimer is 4, and zero has no name.
 */
using UnityEngine;

public enum IOSDateTimePickerMode
{
	Time = 1,
	Date,
	DateAndTime,
	CountdownTimer
};
