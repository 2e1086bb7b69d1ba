/*
 * Wraps each PlayerPrefs key in a static property so callers never handle key strings or
 * encodings. Bools pass through GetBool and SetBool as 0 or 1 ints, and TimeSpan and DateTime
 * values pass through GetTicks and SetTicks as decimal text. Every getter supplies a default for a
 * missing or unreadable key, so a read on a fresh install returns a usable value instead of
 * failing.
 */
using System;
using UnityEngine;

// Typed access to the values the game keeps in PlayerPrefs; times are stored as tick counts in text.
public static class PlayerPrefsAdapter
{
    public static int DunksCountForCharactersUnlocking
    {
        get { return PlayerPrefs.GetInt("DUNKS_COUNT_FOR_CHARACTERS", 0); }
        set { PlayerPrefs.SetInt("DUNKS_COUNT_FOR_CHARACTERS", value); }
    }

    public static CharacterType SelectedCharacter
    {
        get
        {
            CharacterType character;
            // A missing or unparsable name falls back to Lion, the mascot unlocked from the start.
            return Enum.TryParse(PlayerPrefs.GetString("SELECTED_CHARACTER", ""), out character) ? character : CharacterType.Lion;
        }
        // The member name is stored rather than its number, so reordering CharacterType leaves a
        // saved choice pointing at the same mascot.
        set { PlayerPrefs.SetString("SELECTED_CHARACTER", value.ToString()); }
    }

    public static int LeaderboardVisitedTimes
    {
        get { return PlayerPrefs.GetInt("LEADERBOARD_VISITED_TIMES", 0); }
        set { PlayerPrefs.SetInt("LEADERBOARD_VISITED_TIMES", value); }
    }

    public static bool IsVideoGiftTimeInMainMenu
    {
        get { return GetBool("VIDEO_GIFT_TIME_IN_MAIN_MENU", false); }
        set { SetBool("VIDEO_GIFT_TIME_IN_MAIN_MENU", value); }
    }

    public static TimeSpan TotalGameplayTime
    {
        // Reads as a zero TimeSpan when nothing is stored yet.
        get { return new TimeSpan(GetTicks("TOTAL_GAMEPLAY_TIME", 0)); }
        set { SetTicks("TOTAL_GAMEPLAY_TIME", value.Ticks); }
    }

    public static TimeSpan TotalTimeInApp
    {
        get { return new TimeSpan(GetTicks("TOTAL_TIME_IN_APP", 0)); }
        set { SetTicks("TOTAL_TIME_IN_APP", value.Ticks); }
    }

    /// <summary>Whole seconds of the current session.</summary>
    public static int SessionTime
    {
        get { return PlayerPrefs.GetInt("SESSION_TIME", 0); }
        set { PlayerPrefs.SetInt("SESSION_TIME", value); }
    }

    /// <summary>Never collected reads as DateTime.MinValue, so the first gift is ready at once.</summary>
    public static DateTime DailyGiftCollectedTime
    {
        // The ticks are read back as UTC. The setter stores value.Ticks whatever its Kind, so
        // callers must pass a UTC time for the round trip to hold.
        get { return new DateTime(GetTicks("DAILY_GIFT_COLLECTED_TIME", DateTime.MinValue.Ticks), DateTimeKind.Utc); }
        set { SetTicks("DAILY_GIFT_COLLECTED_TIME", value.Ticks); }
    }

    public static int FreeGiftsCollected
    {
        get { return PlayerPrefs.GetInt("FREE_GIFTS_COLLECTED", 0); }
        set { PlayerPrefs.SetInt("FREE_GIFTS_COLLECTED", value); }
    }

    /// <summary>EULAManager reads this key directly: once a run has started the licence counts as accepted.</summary>
    public static int TotalRunStartTimes
    {
        get { return PlayerPrefs.GetInt("RUN_START_TIMES", 0); }
        set { PlayerPrefs.SetInt("RUN_START_TIMES", value); }
    }

    public static bool NotificationSecondRun
    {
        get { return GetBool("NOTIFICATION_SECOND_RUN", false); }
        set { SetBool("NOTIFICATION_SECOND_RUN", value); }
    }

    /// <summary>The first read stores now, so the wait for the first trick starts at the first launch.</summary>
    public static DateTime LastTrickUnlockTime
    {
        get
        {
            if (!PlayerPrefs.HasKey("LAST_TRICK_UNLOCK_TIME"))
            {
                // This writes through the setter so that the key exists, and the read below then
                // parses the value back. Without it, a missing key would read as tick 0, year 1,
                // and the first trick would look long overdue.
                LastTrickUnlockTime = DateTime.UtcNow;
            }
            return new DateTime(GetTicks("LAST_TRICK_UNLOCK_TIME", 0), DateTimeKind.Utc);
        }
        set { SetTicks("LAST_TRICK_UNLOCK_TIME", value.Ticks); }
    }

    /// <summary>Set by the NoAds purchase or its restore; full-screen ads stay off while it is.</summary>
    public static bool NoAds
    {
        get { return GetBool("NO_ADS", false); }
        set { SetBool("NO_ADS", value); }
    }

    public static bool SFX
    {
        get { return GetBool("SFX", true); }
        set { SetBool("SFX", value); }
    }

    public static bool WasRateMeClicked
    {
        get { return GetBool("WAS_RATE_ME_CLICKED", false); }
        set { SetBool("WAS_RATE_ME_CLICKED", value); }
    }

    public static string CurrentSectionsSet
    {
        get { return PlayerPrefs.GetString("CURRENT_SECTIONS_SET", string.Empty); }
        set { PlayerPrefs.SetString("CURRENT_SECTIONS_SET", value); }
    }

    public static bool HasReportedMinScore
    {
        get { return GetBool("HAS_REPORTED_MIN_SCORE", false); }
        set { SetBool("HAS_REPORTED_MIN_SCORE", value); }
    }

    static bool GetBool(string key, bool defaultValue)
    {
        // Only a stored 1 reads as true; any other int, such as 2, reads as false.
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    static long GetTicks(string key, long defaultValue)
    {
        long ticks;
        // Text that is not a whole number, or that lies outside the long range, gives the default
        // instead of throwing.
        return long.TryParse(PlayerPrefs.GetString(key, ""), out ticks) ? ticks : defaultValue;
    }

    static void SetTicks(string key, long ticks)
    {
        // Ticks need 64 bits while PlayerPrefs ints hold 32, so they are kept as text. One hour,
        // for example, is 36,000,000,000 ticks.
        PlayerPrefs.SetString(key, ticks.ToString());
    }
}
