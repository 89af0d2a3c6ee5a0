/*
 * Gathers per-run counters in one array owned by the first instance to wake, and exposes them
 * through static properties that read and write that instance. The properties need that instance
 * to exist before use. SaveStatistics adds the run counters into a persistent StatisticData and
 * then zeroes all eight, so a second call in a row adds nothing.
 */
using UnityEngine;

public class GameplayStatistics : MonoBehaviour
{
	private int[] stat = new int[statCount];
	private static int statCount = 8;
	private static GameplayStatistics instance = null;

	private void Awake()
	{
		// Later instances leave the first one in place, so the static properties keep pointing at
		// it.
		if (instance == null)
		{
			instance = this;
		}
	}

	private void ResetStatistics()
	{
		for (int i = 0; i < statCount; i++)
		{
			stat[i] = 0;
		}
	}

	public static void SaveStatistics(StatisticData statistic)
	{
		statistic.mobsKilled += mobsKilled;
		statistic.bossesKilled += bossesKilled;
		statistic.shotsFired += shotsFired;
		statistic.shotsCrit += shotsCrit;
		statistic.shotsLanded += shotsLanded;
		statistic.spellsCasted += spellsCasted;
		statistic.damageDealt += damageDealt;

		instance.ResetStatistics();
	}

	public static int mobsKilled
	{
		set { instance.stat[0] = value; }
		get { return instance.stat[0]; }
	}

	public static int bossesKilled
	{
		set { instance.stat[1] = value; }
		get { return instance.stat[1]; }
	}

	public static int shotsFired
	{
		set { instance.stat[2] = value; }
		get { return instance.stat[2]; }
	}

	public static int shotsCrit
	{
		set { instance.stat[3] = value; }
		get { return instance.stat[3]; }
	}

	public static int shotsLanded
	{
		set { instance.stat[4] = value; }
		get { return instance.stat[4]; }
	}

	public static int revivals
	{
		set { instance.stat[5] = value; }
		get { return instance.stat[5]; }
	}

	public static int spellsCasted
	{
		set { instance.stat[6] = value; }
		get { return instance.stat[6]; }
	}

	public static int damageDealt
	{
		set { instance.stat[7] = value; }
		get { return instance.stat[7]; }
	}

	public static int GetShotAccuracy()
	{
		if (shotsFired > 0)
		{
			// Rounds the percentage to the nearest whole number. For example, 7 landed of 9 fired
			// gives 77.8, plus 0.5 is 78.3, truncated to 78.
			return (int)(((float)shotsLanded / shotsFired) * 100f + 0.5f);
		}
		return 0;
	}
}
