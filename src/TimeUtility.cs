/*
 * Turns a DateTime into whole seconds since the Unix epoch, truncated toward zero; Unspecified and
 * Local kinds are converted from local time first.
 */
using System;
using UnityEngine;

public class TimeUtility {

	private static readonly DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public TimeUtility() {
		throw new UnityException("static");
	}

	/// <summary>
	/// Seconds since 1970-01-01 UTC.
	/// </summary>
	public static int ConvertDateTimeToInt(DateTime _dateTime) {
		return (int)(_dateTime.ToUniversalTime() - UNIX_EPOCH).TotalSeconds;
	}
}
