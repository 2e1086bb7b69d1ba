using System;
using System.Collections.Generic;
using UnityEngine;

// Every mascot in store order with the way it is unlocked.
public class CharactersInfoDB : ScriptableObject
{
    // Purchase covers mascots bought in the store or won in the prize machine.
    public enum UnlockWay { Purchase, Default, Dunks, Like, LordsOfGravity }

    [Serializable]
    public class CharacterInfo
    {
        public CharacterType type;
        public UnlockWay unlock;
        public int priceInDunks;
    }

    public static CharactersInfoDB Instance { get; set; }

    [SerializeField] private List<CharacterInfo> characters;

    // 0 for mascots not unlocked by dunks.
    public int GetCharacterPriceInDunksFor(CharacterType character)
    {
        return characters.Find(x => x.type == character).priceInDunks;
    }

    public CharacterType GetCharacterForLike()
    {
        return characters.Find(x => x.unlock == UnlockWay.Like).type;
    }

    public CharacterType GetLordsOfGravityCharacter()
    {
        return characters.Find(x => x.unlock == UnlockWay.LordsOfGravity).type;
    }

    // Unlocked mascots first, then locked ones, each group in store order.
    public List<CharacterType> GetCharactersOrderInStore()
    {
        List<CharacterType> unlocked = new List<CharacterType>();
        List<CharacterType> locked = new List<CharacterType>();
        foreach (CharacterInfo info in characters)
        {
            (PlayerData.Instance.IsCharacterUnlocked(info.type) ? unlocked : locked).Add(info.type);
        }
        unlocked.AddRange(locked);
        return unlocked;
    }

    public int GetUnlockedCharactersCount()
    {
        return PlayerData.Instance.GetUnlockedCharactersCount();
    }
}
