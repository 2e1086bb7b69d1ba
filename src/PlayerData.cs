using System;
using UnityEngine;

// The player's progress kept in PlayerPrefs: coins, record, total score, unlocked mascots and dunks, mascot colours.
public class PlayerData
{
    public static PlayerData Instance { get; private set; }

    /// <summary>unlockAll has no effect: every mascot and dunk is unlocked only as the player earns it.</summary>
    public PlayerData(bool unlockAll)
    {
        Instance = this;
    }

    public int GetCoinsCount()
    {
        return PlayerPrefs.GetInt("COINS", 0);
    }

    public void SetCoinsCount(int value)
    {
        PlayerPrefs.SetInt("COINS", value);
    }

    public int GetRecordScore()
    {
        return PlayerPrefs.GetInt("RECORD_SCORE", 0);
    }

    public void SetRecordScore(int value)
    {
        PlayerPrefs.SetInt("RECORD_SCORE", value);
    }

    public int GetTotalScore()
    {
        return PlayerPrefs.GetInt("TOTAL_SCORE", 0);
    }

    public void SetTotalScore(int value)
    {
        PlayerPrefs.SetInt("TOTAL_SCORE", value);
    }

    public void Unlock(CharacterType character)
    {
        PlayerPrefs.SetInt("CHARACTER_UNLOCKED_" + character, 1);
    }

    public void Unlock(DunkType dunk)
    {
        PlayerPrefs.SetInt("DUNK_UNLOCKED_" + dunk, 1);
    }

    /// <summary>Lion is the default mascot, unlocked from the start.</summary>
    public bool IsCharacterUnlocked(CharacterType character)
    {
        return character == CharacterType.Lion || PlayerPrefs.GetInt("CHARACTER_UNLOCKED_" + character, 0) == 1;
    }

    /// <summary>The default dunks are unlocked from the start.</summary>
    public bool IsDunkUnlocked(DunkType dunk)
    {
        return Array.IndexOf(TricksDB.defaultDunks, dunk) >= 0 || PlayerPrefs.GetInt("DUNK_UNLOCKED_" + dunk, 0) == 1;
    }

    public int GetUnlockedCharactersCount()
    {
        int count = 0;
        foreach (CharacterType character in Enum.GetValues(typeof(CharacterType)))
        {
            count += IsCharacterUnlocked(character) ? 1 : 0;
        }
        return count;
    }

    public int GetUnlockedDunksCount()
    {
        int count = 0;
        foreach (DunkType dunk in Enum.GetValues(typeof(DunkType)))
        {
            count += IsDunkUnlocked(dunk) ? 1 : 0;
        }
        return count;
    }

    public int GetCharacterColorIndex(CharacterType character, CharacterColors color)
    {
        return PlayerPrefs.GetInt("COLOR_" + character + "_" + color, 0);
    }

    public void SetCharacterColorIndex(CharacterType character, CharacterColors color, int index)
    {
        PlayerPrefs.SetInt("COLOR_" + character + "_" + color, index);
    }
}
