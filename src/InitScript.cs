/*
 * Wraps PlayerPrefs in typed getters and setters for the player's progress and daily bookkeeping,
 * with no caching: each call reads or writes PlayerPrefs directly. Flags are stored as ints,
 * counters are read-modify-write increments, and per-day keys append an invariant-culture date so
 * each calendar day has its own key.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The player's saved state, one PlayerPrefs key per value; per-day values are keyed by the
/// date as yyyy-MM-dd.
/// </summary>
public static class InitScript
{
    /// <summary>
    /// Invariant culture keeps the date digits the same whatever the device's culture, so keys
    /// written and read under different locales match.
    /// </summary>
    static string Day(DateTime day) { return day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
    /// <summary>
    /// Only a stored 1 counts as true; a missing key reads as 0, so false.
    /// </summary>
    static bool GetFlag(string key) { return PlayerPrefs.GetInt(key) == 1; }
    static void SetFlag(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
    /// <summary>
    /// A missing key counts as 0, so the first AddInt(key, 3) stores 3.
    /// </summary>
    static void AddInt(string key, int count) { PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + count); }

    public static int GetCoinsCount() { return PlayerPrefs.GetInt("Coins"); }
    public static void AddCoinsCount(int count) { AddInt("Coins", count); }
    /// <summary>
    /// Level keys default to 1 when never written; star counts default to 0.
    /// </summary>
    public static int GetCurrentLevel() { return PlayerPrefs.GetInt("CurrentLevel", 1); }
    public static int GetMaxLevel() { return PlayerPrefs.GetInt("MaxLevel", 1); }
    public static int GetStarCount(int level) { return PlayerPrefs.GetInt("Stars_" + level); }

    public static int GetLaunchTime() { return PlayerPrefs.GetInt("LaunchTime"); }
    public static void AddLaunchTime() { AddInt("LaunchTime", 1); }
    public static bool IsLaunchGameSomeday(DateTime day) { return GetFlag("LaunchGame_" + Day(day)); }
    public static void SetLaunchGameSomeday(DateTime day, bool value) { SetFlag("LaunchGame_" + Day(day), value); }

    public static bool GetUIGuideMask(string guide) { return GetFlag("UIGuideMask_" + guide); }
    public static void SetUIGuideMask(string guide, bool value) { SetFlag("UIGuideMask_" + guide, value); }

    public static bool IsContinueLoginRewardLaunch(DateTime day) { return GetFlag("ContinueLoginRewardLaunch_" + Day(day)); }
    public static void SetContinueLoginRewardLaunch(DateTime day, bool value) { SetFlag("ContinueLoginRewardLaunch_" + Day(day), value); }
    public static bool GetContinueLoginRewardGot(DateTime day) { return GetFlag("ContinueLoginRewardGot_" + Day(day)); }
    /// <summary>The streak counts today: a reset starts it at one day.</summary>
    public static void AddContinueLoginRewardDays() { AddInt("ContinueLoginRewardDays", 1); }
    public static void ResetContinueLoginRewardDays() { PlayerPrefs.SetInt("ContinueLoginRewardDays", 1); }

    public static bool GetRemoveAds() { return GetFlag("RemoveAds"); }

    public static int GetFreeCoinsVideoTimesSomeday(DateTime day) { return PlayerPrefs.GetInt("FreeCoinsVideoTimes_" + Day(day)); }
    /// <summary>Adds to the all-time total and to today's count.</summary>
    public static void AddTotalFreeCoinsVideoTimes(int count)
    {
        AddInt("TotalFreeCoinsVideoTimes", count);
        // Today is taken from DateTime.Now, so a call just after local midnight counts toward the
        // new day's key.
        AddInt("FreeCoinsVideoTimes_" + Day(DateTime.Now), count);
        
    }
    /// <summary>In DateTime ticks; 0 when never set.</summary>
    public static long GetNextCanWatchFreeCoinsTimes() { return long.Parse(PlayerPrefs.GetString("NextCanWatchFreeCoinsTimes", "0")); }
    /// <summary>
    /// Kept as a string of ticks because SetInt takes only an int and cannot hold a long; the
    /// getter above parses it back.
    /// </summary>
    public static void SetNextCanWatchFreeCoinsTimes(DateTime time) { PlayerPrefs.SetString("NextCanWatchFreeCoinsTimes", time.Ticks.ToString()); }

    /// <summary>-1 when no head image is stored for the player.</summary>
    public static int GetPlayerHeadImageIndex(string playerId) { return PlayerPrefs.GetInt("HeadImage_" + playerId, -1); }
    /// <summary>
    /// Keyed by player id, so each player keeps a separate index.
    /// </summary>
    public static void SetPlayerHeadImageIndex(string playerId, int index) { PlayerPrefs.SetInt("HeadImage_" + playerId, index); }
}
