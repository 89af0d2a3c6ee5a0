/*
 * Holds per-day flags and counters plus the moment of the next daily reset. OnDailyReset clears
 * the daily flags, refills rubyAds to numRubyAds and schedules the following reset at resetHour
 * local time.
 */
using System;
using UnityEngine;

// Use this data as reference to what is currently in the save data
[Serializable]
public class DailiesData {
	public DateTime nextReset;
	public static int resetHour = 8;

	public bool freeSummoned;

	public bool generatedQuests;

	public static int numRubyAds = 3;
	public int rubyAds = numRubyAds;
	public bool attendanceUnlocked = false;
	public bool claimedAttendance;
	public int attendanceStreak;

	public void OnDailyReset() {
		nextReset = GetNextTime(DateTime.Now);

		freeSummoned = false;

		generatedQuests = false;

		claimedAttendance = false;

		rubyAds = numRubyAds;
	}

	public TimeSpan GetTimeTillNextReset() {
		return nextReset - DateTime.Now;
	}

	/// <summary>
	/// With resetHour 8, 07:59 gives 08:00 the same day, while 08:00 or 21:00 give 08:00 the next
	/// day.
	/// </summary>
	public static DateTime GetNextTime(DateTime lastActivity) {
		if (lastActivity.Hour < resetHour) {
			return lastActivity.Date.AddHours(resetHour);
		} else {
			return lastActivity.Date.AddDays(1).AddHours(resetHour);
		}
	}
}
