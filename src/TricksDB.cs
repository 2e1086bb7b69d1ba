using System.Collections.Generic;
using UnityEngine;

// Dunks in unlock order; the first two are unlocked from the start and the rest are unlocked one at a time in this order.
public class TricksDB : ScriptableObject
{
    public static DunkType[] defaultDunks = { DunkType.Slam, DunkType.Windmill };
    public static TricksDB Instance { get; set; }

    [SerializeField] private List<DunkInfo> dunks;

    public TrickInfo GetFirstNotUnlockedTrick()
    {
        return dunks.Find(x => !PlayerData.Instance.IsDunkUnlocked(x.Type));
    }

    public List<DunkInfo> GetUnlockedDunks()
    {
        return dunks.FindAll(x => PlayerData.Instance.IsDunkUnlocked(x.Type));
    }

    public int GetTotalTricksCount()
    {
        return dunks.Count;
    }
}
