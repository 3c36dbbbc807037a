/*
 * Three time ranges, today, week and all time, numbered 0 to 2.
 */
using UnityEngine;

public enum GK_TimeSpan {

	TODAY,
	WEEK,
	ALL_TIME

}
